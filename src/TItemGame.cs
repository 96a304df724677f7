/*
 * Shows one game icon on a SixItem cell. It reloads both sprites when the cell's index changes,
 * using index modulo total_games. Each frame it shows, fully opaque, the small image when the cell
 * is small and the large one otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class TItemGame : MonoBehaviour
{
    public SixItem sixItem;

    public int id;

    public Image img;

    public Image img_child;

    public int idx;

    void Start()
    {
        sixItem = GetComponent<SixItem>();
        SetInfo();
    }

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
        idx = id % C.config.total_games;
        img.sprite = Game.img_games[idx];
        img_child.sprite = Game.img_games[idx];
    }

    private void UpdateColor()
    {
        var color = img.color;
        color.a = 1;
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
    }
}
