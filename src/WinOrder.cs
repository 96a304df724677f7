/*
 * Shows finishing places: each "msg_win" with a player index gives that player's renderer the next
 * sprite in winOrder, so the first winner gets winOrder[0].
 */
using System.Collections.Generic;
using UnityEngine;

public class WinOrder : MonoBehaviour
{
    public List<Sprite> winOrder;
    public List<SpriteRenderer> showlist;
    public int idx;

    void Start()
    {
        GMsg<int>.Add("msg_win", Set);
    }

    public void Set(int id)
    {
        showlist[id].color = Color.white;
        showlist[id].sprite = winOrder[idx];
        idx ++;
    }

    void OnDestroy()
    {
        GMsg<int>.Remove("msg_win", Set);
    }
}
