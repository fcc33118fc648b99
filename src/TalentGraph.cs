/*
 * Draws a six-cornered mesh whose corners grow with the progress of talent types 1 to 6, rebuilt
 * into reused arrays on enable and on every talent addition.
 */
using UnityEngine;

public class TalentGraph : MonoBehaviour
{
    public readonly Color Color0 = new Color(0, 0.5019608f, 0.9098039f, 0.75f);
    public readonly Color Color1 = new Color(0, 1, 1, 0.75f);

    public void Awake()
    {
        transform.localPosition = new Vector3(0.85f, -0.2f, -1);
        transform.localScale = new Vector3(188, 188, 1);
    }

    public void OnEnable()
    {
        Refresh();
        TalentManager.TalentAdded += OnTalentAdded;
    }
    public void OnDisable()
    {
        TalentManager.TalentAdded -= OnTalentAdded;
    }

    private void OnTalentAdded(int id, int point)
    {
        Refresh();
    }

    private const int VERTICE = 6;

    private readonly Vector3[] vertices = new Vector3[VERTICE + 1];
    private readonly Color[] colors = new Color[VERTICE + 1];
    private readonly int[] triangles = new int[VERTICE * 3];

    public void Refresh()
    {
        Mesh mesh = gameObject.GetComponent<MeshFilter>().mesh;
        vertices[0] = Vector3.zero;
        colors[0] = Color0;
        for (int n = 0; n < VERTICE; ++n)
        {
            // Corners start at 120 degrees and step 60 degrees counterclockwise.
            float angle = (120 + n * 60) * Mathf.Deg2Rad;
            // Progress 0..1 maps to radius 0.24..1, so an empty type keeps radius 0.24 and a
            // progress of 0.5 gives 0.62.
            float progress = TalentManager.TalentProgress(1 + n) * (1 - 0.24f) + 0.24f;
            vertices[1 + n] = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle)) * progress;
            colors[n + 1] = Color1 * progress;
        }
        // Corners 1 and 6 get Color1 and corners 3 and 4 get Color0. The center and corners 2 and
        // 5 (both at y = 0) blend by p3/(p1+p3), so equal progress gives 0.5.
        colors[1] = colors[6] = Color1;
        colors[3] = colors[4] = Color0;
        colors[0] = colors[2] = colors[5] = Color.Lerp(Color0, Color1, (vertices[0].y - vertices[3].y) / (vertices[1].y - vertices[3].y));

        // A fan of six triangles around vertex 0, each ordered center, next corner, current
        // corner, which runs clockwise in the xy plane.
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
        triangles[10] = 5;
        triangles[11] = 4;
        triangles[12] = 0;
        triangles[13] = 6;
        triangles[14] = 5;
        triangles[15] = 0;
        triangles[16] = 1;
        triangles[17] = 6;

        mesh.vertices = vertices;
        mesh.colors = colors;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();
    }
}
