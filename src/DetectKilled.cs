/*
 * A killer ball removes itself on reaching a Player. It zeroes that player's score and refreshes
 * the UI, then greys and deactivates the actor and sends killone for the round count.
 */
using UnityEngine;

public class DetectKilled : MonoBehaviour {
    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag=="Player") {
			GObj.Destroy(this.gameObject);
			Actor a = other.GetComponent<Actor>();
			a.pdata.score = 0;
			// The score is zeroed before the refresh so the UI shows the loss at once.
			GMsg.Invoke(C.msg_refresh_ui);
			a.DeadGray();
            other.gameObject.SetActive(false);
			GSound.play("sfx_snowball_hit", 1f);
			GMsg.Invoke("killone");
            GFx.Play("pool_hit", transform.position);
            GFx.Play("pool_dead", other.gameObject.transform.position);
        }
    }
}
