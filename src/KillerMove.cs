/*
 * Init tweens this object to the given end point over a random 10 to 29 seconds and then destroys
 * it. Nothing moves until Init is called.
 */
using UnityEngine;

public class KillerMove : MonoBehaviour {
	public Vector3 endpos;
	public Transform tran;

	public void Init(Vector3 _endpos) {
		tran = this.transform;
		endpos = _endpos;
		LeanTween.move(this.gameObject, endpos, UnityEngine.Random.Range(10,30)).onComplete = () => {
			GObj.Destroy(this.gameObject);
		};
	}
}
