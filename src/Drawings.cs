/*
 * Immediate-mode helpers that draw flat 2D shapes at z = 0 with Unity's GL API, plus a factory for
 * a vertex-color material to draw them with. Each draw method opens and closes its own
 * GL.Begin/End block, so the shapes can be issued in any order.
 */
using UnityEngine;

/// <summary>
/// Drawing methods
/// </summary>
public class Drawings
{
    public static UnityEngine.Material CreateLineMaterial()
    {
        var material = new UnityEngine.Material(AssetLoader.getResource<Shader>("SyvaNex/VertexColor"))
        {
            hideFlags = HideFlags.DontSave
        };
        material.shader.hideFlags = HideFlags.DontSave; // メモリリーク予防
        return material;
    }

    /// <summary>
    /// w and h are half-extents around the centre (x, y), so w = 1 gives a quad 2 units wide.
    /// </summary>
    public static void DrawQuad(Color color, float x, float y, float w, float h)
    {
        GL.Begin(GL.QUADS);
        GL.Color(color);
        GL.Vertex3(x - w, y - h, 0f);
        GL.Vertex3(x - w, y + h, 0f);
        GL.Vertex3(x + w, y + h, 0f);
        GL.Vertex3(x + w, y - h, 0f);
        GL.End();
    }

    public static void DrawLine(Color color, float sx, float sy, float ex, float ey)
    {
        GL.Begin(GL.LINES);
        GL.Color(color);
        GL.Vertex3(sx, sy, 0f);
        GL.Vertex3(ex, ey, 0f);
        GL.End();
    }


    const int CircleCount = 36;
    /// <summary>
    /// Ten degrees in radians, which is 360 / CircleCount.
    /// </summary>
    const float CircleStep = 0.174532925f;

    public static void DrawCircle(Color color, float cx, float cy, float radius, int slice = CircleCount)
    {
        float x0, x1, y0, y1;
        x0 = cx + radius;
        y0 = cy;
        // Angle step in radians; the default 36 slices gives 10 degrees.
        float deg = 360.0f / (float)slice * Mathf.Deg2Rad;
        float circleRad = deg;

        // The angle-0 point is set before the loop, so the loop adds slice - 1 segments and the
        // line after it closes the loop back to the start.
        for (int i = 1; i < slice; ++i)
        {
            x1 = cx + radius * Mathf.Cos(circleRad);
            y1 = cy + radius * Mathf.Sin(circleRad);
            DrawLine(color, x0, y0, x1, y1);
            x0 = x1;
            y0 = y1;

            circleRad += deg;
        }
        DrawLine(color, x0, y0, cx + radius, cy);
    }

    public static void DrawTriangle(Color color, float x0, float y0, float x1, float y1, float x2, float y2)
    {
        GL.Begin(GL.TRIANGLES);
        GL.Color(color);
        GL.Vertex3(x0, y0, 0f);
        GL.Vertex3(x1, y1, 0f);
        GL.Vertex3(x2, y2, 0f);
        GL.End();
    }

    public static void DrawInverseFan(Color color, float x0, float y0, float x1, float y1, float radius, float angle)
    {
        float deg = angle * Mathf.Deg2Rad;

        float x2 = radius * Mathf.Cos(deg);
        float y2 = radius * Mathf.Sin(deg);

        // Nine 10-degree steps sweep 90 degrees from angle. Each triangle joins (x0, y0) to two
        // arc points centred on (x1, y1).
        for (int i = 0; i < 9; ++i)
        {
            deg += CircleStep;
            float x3 = radius * Mathf.Cos(deg);
            float y3 = radius * Mathf.Sin(deg);
            DrawTriangle(color, x0, y0, x1 + x2, y1 + y2, x1 + x3, y1 + y3);
            x2 = x3;
            y2 = y3;
        }
    }
}
