using UnityEngine;

/// <summary>
/// Spins the object around z by speed degrees per second.
/// </summary>
public class FxCloud : MonoBehaviour
{
    public float speed = 1;
    public Transform tran;
    public Vector3 ve3Angle;
    public MeshFilter meshFilter;
    public Mesh mesh;

    // Start is called before the first frame update
    void Start()
    {
        tran = transform;
        // Reading meshFilter.mesh gives this renderer its own mesh instance.
        mesh = meshFilter.mesh;
    }

    // Update is called once per frame
    void Update()
    {
        // The angle keeps growing without wrapping. Unity accepts angles above 360.
        ve3Angle.z += speed * Time.deltaTime;
        tran.eulerAngles = ve3Angle;
    }

    public void NoticeMove()
    {
        var ve3s = mesh.vertices;
    }
}
