/*
 * Scatters count copies of mesh around this object once in Start, then draws them all every frame
 * with GPU instancing, using one stored matrix per copy. If the material has instancing off or the
 * device lacks support, the component disables itself.
 */
using UnityEngine;

public class GPUInst : MonoBehaviour
{
    public Mesh mesh;

    public Material mat;

    public int count;

    public Matrix4x4[] matri4x4;

    public float sizex, sizey;

    public float min_angle, max_angle;

    void Start()
    {
        if (!mat.enableInstancing || !SystemInfo.supportsInstancing)
        {
            enabled = false;
            return;
        }

        matri4x4 = new Matrix4x4[count];
        for (var i = 0; i < count; i++)
        {
            // Each copy lands within ±sizex on x and ±sizey on z, 0.5 above the object. Its
            // rotation fixes y at 270 and picks z between min_angle and max_angle.
            Vector3 pos = transform.position + new Vector3(Random.Range(-sizex, sizex), 0.5f, Random.Range(-sizey, sizey));
            Quaternion rot = Quaternion.Euler(new Vector3(0, 270, Random.Range(min_angle, max_angle)));
            Matrix4x4 matrix = Matrix4x4.TRS(pos, rot, Vector3.one);
            matri4x4[i] = matrix;
        }

    }


    void Update()
    {
        Graphics.DrawMeshInstanced(mesh, 0, mat, matri4x4, matri4x4.Length);
    }
}
