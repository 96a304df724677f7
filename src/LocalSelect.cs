/*
 * Shows localized text chosen by the current GameFlow state: infos[0] when need2team is set, else
 * infos[1]. infos therefore needs two entries. With no state, the text is left as it is.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//用于根据游戏状态显示对应的文字
public class LocalSelect : MonoBehaviour
{
    public List<string> infos;
    public Text txt;

    public void Show()
    {
        PlayModel m = GameFlow.CurState;
        if (m == null) { return; }
        if (m.need2team) { txt.text = GLocal.Get(infos[0]); }
        else { txt.text = GLocal.Get(infos[1]); }
    }
}
