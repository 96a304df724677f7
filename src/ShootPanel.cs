/*
 * Shows a HUD charge gauge and aim arrow. Bind finds the parts and subscribes to start, update and
 * end messages. Start empties the gauge and fades the panel in. Updates set the fill to force
 * magnitude over the configured maximum and rotate the arrow. End applies a last update and fades
 * the panel out.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShootPanel : HudBase {
	public Image img_energy;
	public RectTransform rect_array;
	public CanvasGroup rect;

	public override void Bind() {
		rect = this.transform.GetComponent<CanvasGroup>();
		img_energy = this.transform.Find("img_energy").GetComponent<Image>();
		rect_array = this.transform.Find("img_array").GetComponent<RectTransform>();
		GMsg<Vector3>.Add(C.msg_update_energy, UpdateEnergy);
		GMsg<Vector3>.Add("msg_end_energy", EndEnergy);
		GMsg.Add("msg_start_energy", StartEnergy);
	}

	public void StartEnergy() {
		img_energy.fillAmount = 0;
		LeanTween.alphaCanvas(rect, 1f, 1.3f);
	}

	public void UpdateEnergy(Vector3 dir) {
		float tmp = dir.magnitude / C.config.ice_ball_max_force;
		// A zero vector hides the fill image.
		img_energy.enabled = tmp > 0f;
		img_energy.fillAmount = tmp;

        // Atan2(x, z) measures the aim from +Z in the XZ plane, and negating it turns the UI arrow
        // the matching way. For example, dir (1, 0, 1) gives -45 degrees.
        float angle = -Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
		rect_array.eulerAngles = new Vector3(0, 0, angle);
	}

	public void EndEnergy(Vector3 dir) {
		float tmp = dir.magnitude / C.config.ice_ball_max_force;
		img_energy.enabled = tmp > 0f;
		img_energy.fillAmount = tmp;

		float angle = -Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
		rect_array.eulerAngles = new Vector3(0, 0, angle);
		LeanTween.alphaCanvas(rect, 0f, 0.6f);
	}
}
