/*
 * Shop card for one head. Init caches its children and shows either a buy button with the price or
 * a paid mark, and it greys out heads that are not owned. Refresh checks ownership again and fades
 * the card in.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemShop : MonoBehaviour
{

    public ShopModel data;

    public GameObject btn_buy;
    public GameObject img_paid;
    public Image img_head;
    public Text txt_price;

    public CanvasGroup cgroup;

    public void Init(ShopModel data)
    {
        this.data = data;
        cgroup = GetComponent<CanvasGroup>();
        img_head = transform.Find("img_head").GetComponent<Image>();
        img_head.sprite = GRes.Load<Sprite>($"head/ui_head{data.id}");
        btn_buy = transform.Find("btn_buy").gameObject;
        img_paid = transform.Find("img_paid").gameObject;

        bool ispaid = GData.data.paid.Contains(data.id);
        img_paid.SetActive(ispaid);
        btn_buy.SetActive(!ispaid);
        img_head.color = ispaid ? Color.white : Color.gray;
        txt_price = btn_buy.transform.Find("txt_price").GetComponent<Text>();
        if (!ispaid)
        {
            // The click is bound only for heads that are unpaid at Init; buying stores the head id
            // and opens the pay flow.
            GClass.BindClick(this, "btn_buy", () =>
            {
                Debug.Log("buy card : " + data.name);
                GData.select_head = data.id;
                GameFlow.Push("pay");
            });
            txt_price.text = string.Format("{0}", data.coin);
        }
    }

    public void Refresh(int i)
    {
        GClass.ReSetSize(txt_price);
        cgroup.alpha = 0;
        // The fade is staggered: card 3 waits 0.3 s and then takes 0.9 s to reach full alpha.
        LeanTween.delayedCall(i * 0.1f, () =>
        {
            LeanTween.alphaCanvas(cgroup, 1, 0.9f);
        });


        bool ispaid = GData.data.paid.Contains(data.id);
        img_paid.SetActive(ispaid);
        btn_buy.SetActive(!ispaid);
        img_head.color = ispaid ? Color.white : Color.gray;
    }



}
