/*
 * Builds a small square mesh 10 units in front of its parent, made as a fan of four triangles
 * around a center vertex. On each enable it fades the vertex colors in from zero over 0.5 s, and
 * renderIndex stops an older fade when a new one starts.
 */
using System.Collections;
using UnityEngine;

public class ABiochemView : MonoBehaviour
{
    private Mesh mesh;

    private int renderIndex;

    public static Color Color0 = new Color(0.4f, 0f, 0f, 0f);

    public static Color Color1 = new Color(0.2f, 0f, 0f, 0.2f);

    private readonly Vector3[] vertices = new Vector3[5];

    private readonly Color[] colors = new Color[5];

    private readonly int[] triangles = new int[12];

    public void Awake()
    {
        base.transform.localPosition = Vector3.forward * 10f;
        mesh = base.gameObject.GetComponent<MeshFilter>().mesh;
        vertices[0] = Vector3.zero;
        vertices[1] = new Vector3(-0.5f, 0.5f);
        vertices[2] = new Vector3(-0.5f, -0.5f);
        vertices[3] = new Vector3(0.5f, -0.5f);
        vertices[4] = new Vector3(0.5f, 0.5f);
        colors[0] = Color0;
        colors[1] = Color1;
        colors[2] = Color1;
        colors[3] = Color1;
        colors[4] = Color1;
        // Triangles (0,2,1), (0,3,2), (0,4,3) and (0,1,4) share center vertex 0 and cover the
        // square.
        triangles[0] = 0;
        triangles[1] = 2;
        triangles[2] = 1;
        triangles[3] = 0;
        triangles[4] = 3;
        triangles[5] = 2;
        triangles[6] = 0;
        triangles[7] = 4;
        triangles[8] = 3;
        triangles[9] = 0;
        triangles[10] = 1;
        triangles[11] = 4;
        mesh.vertices = vertices;
        mesh.colors = colors;
        mesh.triangles = triangles;
    }

    public void OnEnable()
    {
        StartCoroutine(RenderMesh(0.5f));
    }

    private IEnumerator RenderMesh(float time)
    {
        // A re-enable bumps the counter, so the earlier loop exits.
        int tmpIndex = ++renderIndex;
        float elapse = 0f;
        while (tmpIndex == renderIndex && elapse < time)
        {
            float lerp = elapse / time;
            // Colors scale by the elapsed fraction: at 0.25 s of 0.5 s, each is half its base
            // value.
            colors[0] = Color0 * lerp;
            colors[1] = (colors[2] = (colors[3] = (colors[4] = Color1 * lerp)));
            mesh.colors = colors;
            mesh.RecalculateNormals();
            yield return 0;
            elapse += Time.deltaTime;
        }
    }
}
