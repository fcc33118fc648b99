/*
 * Flashes a full-screen colour tint and then removes itself. Start builds a 1×1 texture of the
 * chosen colour and shows it through a GUITexture covering the screen. DoFade raises the alpha
 * from 0 to 0.3 over the first half of fadeLength and lowers it back over the second half. It then
 * destroys the game object and the texture.
 */
using UnityEngine;

using System.Collections;

public class PainFade : MonoBehaviour
{
    public Color color;

    public float fadeLength = 0;

    public void Start()
    {
        Texture2D bgTexture = new Texture2D(1, 1);

        bgTexture.SetPixel(0, 0, color);

        bgTexture.Apply();

        GUITexture guiTexture = gameObject.AddComponent<GUITexture>();

        // A GUITexture is placed by viewport coordinates, so (0.5, 0.5) centres it, and the large
        // z keeps it drawn in front of other GUI elements.
        transform.position = new Vector3(0.5f, 0.5f, 1000f);

        guiTexture.texture = bgTexture;

        StartCoroutine(DoFade(true));

        // The inset, centred on that point, stretches the single pixel over the whole screen.
        guiTexture.pixelInset = new Rect(-Screen.width / 2f, -Screen.height / 2f, Screen.width, Screen.height);
    }

    private IEnumerator DoFade(bool destroyTexture)
    {
        Vector4 tempColorVec = guiTexture.color;

        tempColorVec.w = 0;

        guiTexture.color = tempColorVec;

        float time = 0f;

        float halfLength = fadeLength / 2f;

        // With a fadeLength of 0 both loops are skipped and the object is destroyed on the first
        // run. Mathf.Lerp clamps its parameter, so overshooting time never pushes alpha past 0.3
        // or below 0.
        while (time < halfLength)
        {
            time += UnityEngine.Time.deltaTime;

            tempColorVec.w = Mathf.Lerp(0f, 0.3f, time / halfLength);

            guiTexture.color = tempColorVec;

            yield return 0;
        }

        time = 0f;

        while (time < halfLength)
        {
            time += UnityEngine.Time.deltaTime;

            tempColorVec.w = Mathf.Lerp(0.3f, 0f, time / halfLength);

            guiTexture.color = tempColorVec;

            yield return 0;
        }

        // Destroy is deferred until the end of the frame, so the texture cleanup below still runs.
        GameObject.Destroy(gameObject);

        if (destroyTexture)
        {
            Destroy(guiTexture.texture);
        }
    }
}
