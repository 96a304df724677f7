/*
 * Switches its Canvas to screen-space camera mode on the main camera and logs clicks on two
 * buttons. Each press of A passes the normal button and the buttons' parent to GRes.Inst.
 */
using UnityEngine;
using UnityEngine.UI;

public class TCanvasRender : MonoBehaviour
{
    public Button btnSvn, btnnoraml;

    public Transform root;

    public int idx;

    void Start()
    {
        btnSvn.onClick.AddListener(() =>
        {
            Debug.Log("click scv.");
        });

        btnnoraml.onClick.AddListener(() =>
        {
            Debug.Log("click normal.");
        });

        var canvas = GetComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = Camera.main;

        root = btnSvn.transform.parent;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            idx++;
            var go = GRes.Inst(btnnoraml.gameObject, root);
            var btn = go.GetComponent<Button>();
            // idx is read when the click happens, so the log shows the number of A presses so far.
            btn.onClick.AddListener(() =>
            {
                var idxx = idx;
                Debug.Log(string.Format("on click {0}", idxx));
            });
        }

    }
}
