/*
 * A guide label that bobs back and forth next to its target, with placement and motion axis taken
 * from a GlintDirection. Set must be called before the label is enabled, because OnEnable reads
 * the direction only once, when it places the background and label. Glinting then moves both
 * around those base positions until Disable changes the generation counter, after which the
 * coroutine deactivates the object.
 */
using System.Collections;
using UnityEngine;

public enum GlintDirection
{
    Up,
    Down,
    Left,
    Right
}

public class GlintLabel : GuideLabel
{
    /// <summary>
    /// One sweep between the ends lasts 0.5 s, so a full swing there and back takes one second;
    /// GlintOffset is the swing's reach on each side.
    /// </summary>
    private const float Duration = 0.5f;
    private const float GlintOffset = 15f;

    private static readonly Vector3 VerBgOffset = new Vector3(0, 46, 0);
    private static readonly Vector3 VerBgScale = new Vector3(46, 68, 1);
    private static readonly Vector3 VerLabelOffset = new Vector3(0, 64, 0);

    private static readonly Vector3 HorBgOffset = new Vector3(-46, 0, 0);
    private static readonly Vector3 HorBgScale = new Vector3(46, 68, 1);
    private static readonly Vector3 HorLabelOffset = new Vector3(-64, -2, 0);

    private GlintDirection direction = GlintDirection.Down;
    /// <summary>
    /// Base positions saved after placement; the animation adds its offset to these, so movement
    /// never builds up.
    /// </summary>
    private Vector3 bgPosition;
    private Vector3 labelPosition;
    /// <summary>
    /// Generation of the running glint; Disable sets it to 0, which no running coroutine's own
    /// value matches.
    /// </summary>
    private int glintIndex = 0;

    private float ppValue = 0;

    protected override void OnEnable()
    {
        base.OnEnable();
        UpdateInfo();
        StartCoroutine(Glinting());
    }

    public void Disable()
    {
        glintIndex = 0;
    }

    public void Set(GlintDirection dir)
    {
        direction = dir;
    }

    private void UpdateInfo()
    {
        // Up and Down use mirrored vertical offsets with the background turned 90 or 270 degrees;
        // Left and Right use mirrored horizontal offsets turned 180 or 0 degrees.
        switch (direction)
        {
            case GlintDirection.Up:

                bgMsg.cachedTransform.localPosition = -VerBgOffset;
                bgMsg.cachedTransform.localScale = VerBgScale;
                bgMsg.cachedTransform.localEulerAngles = Vector3.forward * 90f;

                // The label also moves by Vector3.back, which sets it apart from the background on
                // z.
                label.cachedTransform.localPosition = -VerLabelOffset + Vector3.back;

                break;

            case GlintDirection.Down:

                bgMsg.cachedTransform.localPosition = VerBgOffset;
                bgMsg.cachedTransform.localScale = VerBgScale;
                bgMsg.cachedTransform.localEulerAngles = Vector3.forward * 270f;

                label.cachedTransform.localPosition = VerLabelOffset + Vector3.back;

                break;

            case GlintDirection.Left:

                bgMsg.cachedTransform.localPosition = -HorBgOffset;
                bgMsg.cachedTransform.localScale = HorBgScale;
                bgMsg.cachedTransform.localEulerAngles = Vector3.forward * 180f;

                label.cachedTransform.localPosition = -HorLabelOffset + Vector3.back;

                break;

            case GlintDirection.Right:

                bgMsg.cachedTransform.localPosition = HorBgOffset;
                bgMsg.cachedTransform.localScale = HorBgScale;
                bgMsg.cachedTransform.localEulerAngles = Vector3.forward * 0;

                label.cachedTransform.localPosition = HorLabelOffset + Vector3.back;

                break;
        }

        bgPosition = bgMsg.cachedTransform.localPosition;
        labelPosition = label.cachedTransform.localPosition;
    }

    private IEnumerator Glinting()
    {
        // Enabling again starts a new generation, so an older loop stops on its next check.
        int tmpIndex = ++glintIndex;

        float time = 0;
        ppValue = 0;
        while (tmpIndex == glintIndex)
        {
            // PingPong gives a value from 0 to 1 and back each second; (ppValue - 0.5) * 2 * 15
            // moves the offset from -15 to +15. At time 0 the offset is -15; at 0.25 s it is 0.
            ppValue = Mathf.PingPong(time, Duration) / Duration;

            Vector3 offset = (ppValue - 0.5f) * 2 * GlintOffset * Direction;

            bgMsg.cachedTransform.localPosition = bgPosition + offset;
            label.cachedTransform.localPosition = labelPosition + offset;

            yield return 0;

            time += Time.deltaTime;
        }

        // Runs only after the generation changes, so the label hides itself when Disable is
        // called.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Axis of motion: vertical for Up and Down, horizontal for Left and Right, and none for any
    /// other value.
    /// </summary>
    private Vector3 Direction
    {
        get
        {
            switch (direction)
            {
                case GlintDirection.Up:
                case GlintDirection.Down:
                    return Vector3.up;

                case GlintDirection.Left:
                case GlintDirection.Right:
                    return Vector3.right;

                default:
                    return Vector3.zero;
            }
        }
    }
}
