/*
 * Lays out count copies of item in a grid of staggered rows. Every frame it wraps any item that
 * drifts past the grid's edge to the opposite side, so the scrolled grid seems endless. Each wrap
 * gives the item a fresh, ever-rising index, and the item's display scripts turn that index into
 * new content. The scroll's drag direction decides which edge may wrap. SixItem.Reset recomputes
 * each item's position and scale after every check.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GrpGames : MonoBehaviour
{
    public GameObject item;

    public int count;
    public int size;

    public List<SixItem> items;

    public float radius;

    public float offset_x;

    public Vector3 center;

    public Transform tran;

    public int maxtrix_x;

    public SixScroll scroll;

    public int index;

    void Start()
    {
        tran = transform;
        scroll = tran.parent.GetComponent<SixScroll>();
        // Columns per row: a count of 9 or 10 gives 3, and x resets once it reaches this value, so
        // extra items start a new row.
        var size = Mathf.Floor(Mathf.Sqrt(count));
        maxtrix_x = (int)size / 2;
        // With radius r and 3 columns, center is (-0.75r, -r), which shifts the grid back toward
        // this object's origin.
        center = new Vector3(-size * radius / 2 + radius / 2 + radius / 4, -size * radius / 2 + radius / 2, 0);
        var x = 0;
        var y = 0;
        offset_x = radius / 4;
        // Row 0 is shifted left by a quarter radius and each odd row to the right, which gives the
        // rows their stagger.
        offset_x = y % 2 == 0 ? -Mathf.Abs(offset_x) : Mathf.Abs(offset_x);
        for (var i = 0; i < count; i++)
        {
            if (x == size)
            {
                x = 0;
                y++;
                offset_x = y % 2 == 0 ? -Mathf.Abs(offset_x) : Mathf.Abs(offset_x);
            }

            Vector3 pos = new Vector3(x * radius + offset_x, y * radius, 0) + center;
            var go = GRes.Inst(item, transform, pos);
            var six = go.GetComponent<SixItem>();
            six.Init(x, y, offset_x, index++);
            six.Reset(center, radius, scroll.rectTransform);
            items.Add(six);
            x++;

        }
        item.SetActive(false);
    }

    void Update()
    {
        CaculatePos();
    }

    public void CaculatePos()
    {
        // Rows wrap by the row count, at half the grid's height.
        var rows = (count + size - 1) / size;
        var shugang = rows * radius / 2;

        for (var i = 0; i < count; i++)
        {
            var six = items[i];
            var pos = (six.tran.localPosition + tran.localPosition);
            // The horizontal limit is maxtrix_x columns plus this item's own stagger offset.
            var henggang = maxtrix_x * radius + six.offset;
            var dir = scroll.dir;
            // Each item wraps at most once per frame, with horizontal checks first, and only on
            // the side the last drag moved toward.
            if (pos.x > henggang && dir.x >= 0)
            {
                // Moving size columns left puts the item past the grid's left side; index keeps
                // rising from where Start left off.
                six.SetX(-size, index++);
            }
            else if (pos.x < -henggang && dir.x < 0)
            {
                six.SetX(size, index++);
            }
            else if (pos.y > shugang && dir.y >= 0)
            {
                six.SetY(-rows, index++);
            }
            else if (pos.y < -shugang && dir.y < 0)
            {
                six.SetY(rows, index++);
            }
            six.Reset(center, radius, scroll.rectTransform);
        }
    }
}
