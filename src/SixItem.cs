/*
 * One cell of the endless grid. It stores its column, row, stagger offset and content index, and
 * Reset turns them into a local position. Reset then scales the cell down with its distance from
 * its grandparent and flags it as small once it has shrunk enough.
 */
using UnityEngine;
using UnityEngine.UI;

public class SixItem : MonoBehaviour
{
    public Transform tran;

    public RectTransform rectTran;

    public int x;

    public int y;

    public float offset;
    
    public int index;

    public float scale;

    public Transform child;

    public float radius_child = 35;

    public bool openSmall;

    public float scaleSmall = 0.45f;

    public void Init(int _x, int _y,float _offset,int _index)
    {
        x = _x;
        y = _y;
        offset = _offset;
        tran = transform;
        rectTran = GetComponent<RectTransform>();
        index = _index;
        child = tran.GetChild(0);
    }

    public void SetX(int _x,int _index)
    {
        x += _x;
        index = _index;
    }

    public void SetY(int _y, int _index)
    {
        y += _y;
        index = _index;
    }

    public void Reset(Vector3 center,float radius,RectTransform rect)
    {
        tran.localPosition = new Vector3(x * radius + offset, y * radius, 0) + center;
        var vec = (tran.position - tran.parent.parent.position);
        var dis = vec.magnitude/(radius*5);
        float m = 0.95f;
        float n = 0.5f;
        // With m 0.95 and n 0.5, dis 0 gives about 1.15 and dis 1 about 0.08. Dis 0.5 gives about
        // 0.43, which is below scaleSmall, so openSmall is set.
        scale = 1 / ((dis + m) * n) - m;
        tran.localScale = new Vector3(scale,scale,1);

        child.position = - vec.normalized * (radius/2-radius_child)  + tran.position;
        var newPos = rect.InverseTransformPoint(rectTran.position);
        openSmall = scale < scaleSmall;
    }
}
