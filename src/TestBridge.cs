/*
 * Debug panel for the bridge. Pressing btn_send sends the input text through GBridge, and about
 * once a second one received message is appended to txt_call.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestBridge : MonoBehaviour
{
    public Text txt_call;
    public InputField inp_info;
    public float check_time;

    // Start is called before the first frame update
    void Start()
    {
        txt_call = transform.Find("txt_call").GetComponent<Text>();
        inp_info = transform.Find("inp_info").GetComponent<InputField>();
        transform
            .Find("btn_send")
            .GetComponent<Button>()
            .onClick
            .AddListener(()=> 
            {
                GBridge.Send(inp_info.text);
            });
    }

    // Update is called once per frame
    void Update()
    {
        check_time -= Time.deltaTime;        
        if (check_time < 0)
        {
            // Adding 1 instead of setting 1 keeps the one-second rhythm. After a long frame,
            // check_time can stay negative and poll again on the next frame.
            check_time += 1;
            // This pulls from the same queue ADCore reads, so each message goes to whichever reads
            // first.
            string msg = GBridge.Get();
            if (msg.Length > 0)
            {
                txt_call.text += msg + "   ";
            }
        }
    }
}
