/*
 * Scrolls the _MainTex offset of the first two children's materials to the left, each at its own
 * speed in offset units per frame. An offset snaps back to zero once x reaches minus its max. The
 * scroll rate depends on the frame rate, because Time.deltaTime is not used.
 */
using UnityEngine;

public class ShaderMoveOffset : MonoBehaviour
{

    Material m_M1;
    Material m_M2;
    Vector2 m_Start1;
    Vector2 m_Start2;
    public float m_Speed1;
    public float m_Max1;
    public float m_Speed2;
    public float m_Max2;

    void Awake()
    {
        // Reading .material gives each renderer its own material instance, so only these two
        // objects scroll. At least two children with MeshRenderers are needed.
        m_M1 = transform.GetChild(0).GetComponent<MeshRenderer>().material;
        m_M2 = transform.GetChild(1).GetComponent<MeshRenderer>().material;
    }
    // Use this for initialization
    void Start()
    {
        m_Start1 = m_M1.GetTextureOffset("_MainTex");
        m_Start2 = m_M2.GetTextureOffset("_MainTex");
    }

    // Update is called once per frame
    void Update()
    {
        m_Start1 -= Vector2.right * m_Speed1;
        m_Start2 -= Vector2.right * m_Speed2;
        // The reset goes to zero, not to the offset read in Start. Example: speed 0.01 and max 1
        // reaches -1 after about 100 frames and then restarts at 0.
        if (m_Start1.x <= -m_Max1) { m_Start1 = Vector2.zero; };
        if (m_Start2.x <= -m_Max2) { m_Start2 = Vector2.zero; };
        m_M1.SetTextureOffset("_MainTex", m_Start1);
        m_M2.SetTextureOffset("_MainTex", m_Start2);
    }
}
