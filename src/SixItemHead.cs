/*
 * Shows one purchasable head on a SixItem cell. Whenever the cell's index changes it picks a head
 * by wrapping that index. Refresh, which also runs on the refresh message, sets the sprites, tags
 * and price text and chooses which flow the button starts. Unpaid heads are bought through the
 * button, while paid heads that are not selected can be dragged instead. Every frame it shows
 * either the full image or the small one, according to the cell's openSmall.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SixItemHead : MonoBehaviour
{
    public SixItem sixItem;

    public int id;

    public Image img;

    public Image img_child;

    public Image img_child_drag;

    public Image img_tag;

    public Button btn_head;

    public Text txt_coin;

    public Text txt_free_coin;

    public Image img_star;

    public ItemDragSelect itemDragSelect;

    public int idx;

    public bool isSelect;

    public float reduce_a;

    public GameObject tag_free;

    void Start()
    {
        sixItem = GetComponent<SixItem>();
        SetInfo();
        GMsg.Add(C.msg_refresh_ui, Refresh);

        // Entries 0 to 3 are chosen by actionIdx and push the "adreward", "payfree", "payvideo" or
        // "pay" flow; Refresh only ever sets 0, 2 or 3.
        actions = new List<System.Action>() {
            ()=>{GameFlow.Push("adreward"); }
            ,()=>{  GameFlow.Push("payfree"); }
            ,()=>{  GameFlow.Push("payvideo"); }
            ,()=>{  GameFlow.Push("pay"); }
        };
        btn_head.onClick.AddListener(() =>
        {
            GData.select_head = idx;
            actions[actionIdx]();
        });
    }

    public List<System.Action> actions;

    public int actionIdx;

    void Update()
    {
        if (id != sixItem.index)
        {
            SetInfo();
        }
        UpdateColor();
    }

    void SetInfo()
    {
        id = sixItem.index;

        // An index of 23 with total_head 10 gives head 3, so heads repeat as the grid wraps.
        idx = id % C.config.total_head;

        Refresh();
    }

    public void Refresh()
    {
        img.sprite = Game.img_heads[idx];
        img_child.sprite = Game.img_heads[idx];

        name = string.Format("{0}", idx);

        var isPaid = GData.IsPaid(idx);

        var select = GData.IsSelected(idx);
        // UpdateColor draws selected heads at half opacity.
        reduce_a = select ? 0.5f : 0;
        // The button only serves unpaid heads. Paid heads rely on the drag handler, which is also
        // turned off once the head is selected.
        btn_head.enabled = !isPaid;
        itemDragSelect.enabled = isPaid && !select;
        itemDragSelect.SetIdx(idx);
        img_child_drag.enabled = isPaid && !select;
        var paid = GData.GetPaid(idx);

        tag_free.SetActive(paid.tag == 1 && !isPaid);

        img_tag.gameObject.SetActive(!isPaid && paid.tag == 0);
        if (!isPaid)
        {
            if (paid.tag == 1)
            {
                txt_free_coin.text = string.Format("{0}/{1}", GData.GetHeadVideoTimes(idx), paid.coin);
                // A tagged head opens the video flow when coin covers the price and the ad flow
                // otherwise. An untagged head chooses the pay flow or the ad flow in the same way.
                // For paid heads actionIdx keeps its old value while the button is disabled.
                actionIdx = GData.data.coin >= paid.coin ? 2 : 0;
            }
            else
            {
                txt_coin.text = string.Format("{0}", paid.coin);
                img_tag.sprite = Game.img_tag[paid.lv];
                actionIdx = GData.data.coin >= paid.coin ? 3 : 0;
            }

        }
        img_star.sprite = Game.img_star[paid.lv];
    }
    private void UpdateColor()
    {
        // Only one of the two images is visible at a time: img_child when the cell is small, img
        // otherwise.
        var color = img.color;
        color.a = 1 - reduce_a;
        if (sixItem.openSmall)
        {
            img_child.color = color;
            color.a = 0;
            img.color = color;
        }
        else
        {
            img.color = color;
            color.a = 0;
            img_child.color = color;
        }
        GClass.ReSetSize(txt_coin);
    }
}
