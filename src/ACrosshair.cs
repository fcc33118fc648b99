/*
 * A camera component that drives the dynamic crosshair spread and draws the sniper scope overlay.
 * Each frame, Update grows the shared `sight` value once per shot, lets it recover toward the
 * current weapon's minimum and passes it to CrosshairPanel. After the camera renders, OnPostRender
 * uses GL to draw full-screen cross lines and a mask outside a centered circle, but only for a
 * prepared telescope-type weapon. Other code shares state through the static ColorCross, sight and
 * shooted members.
 */
using System;
using UnityEngine;

public class ACrosshair : MonoBehaviour
{
    public const float sight_open = 2f;
    public static Color ColorCross { get; internal set; }

    static readonly Color ColorSight = Color.black;
    static readonly Color ColorBack = Color.black;

    public Warrior warrior;

    public static float sight { get; private set; }
    /// <summary>
    /// Other code sets this to signal a shot. Update clears it, so several shots within one frame
    /// add PlusSight only once.
    /// </summary>
    public static bool shooted { get; set; }

    AWeapon weapon { get { return warrior.weapon; } }

    [NonSerialized]
    Material lineMaterial;
    /// <summary>
    /// 192 is the radius for a 480-pixel-high screen, scaled in Start. For example, a 1080-pixel
    /// height gives 192 × 2.25 = 432.
    /// </summary>
    float CircleRadius = 192f;
    float centerX, centerY;

    static ACrosshair() { ColorCross = Color.green;}

    public static void OnWeaponReset(Color color)
    {
        ColorCross = color;
        if (CrosshairPanel.Instance != null)
            CrosshairPanel.Instance.ReColor(color);
    }

    public void Awake()
    {
        shooted = false;
        // The start value of 5 is clamped into the weapon's range on the first Update.
        sight = 5;
        var cam = GetComponent<Camera>();
        cam.eventMask = 0; //right remove UICamera's sensitive
    }

    public void Start()
    {
        // The center is truncated to a whole pixel, and the 1-pixel lines are then offset by half
        // a pixel around it.
        centerX = (int)(Screen.width * .5f );
        centerY = (int)(Screen.height * .5f );
        CircleRadius *= (Screen.height / 480f);
    }

    public void Update()
    {
        if (!CrosshairPanel.Playing) return;

        if (CrosshairPanel.Instance != null)
        {
            if (warrior == null || !warrior.alive || weapon == null)
            {
                // The panel is hidden, with -2 passed as the type, whenever there is no living
                // warrior or no weapon.
                CrosshairPanel.Instance.Enable(false, -2);
                return;
            }

            var type = weapon.PrepareType;
            CrosshairPanel.Instance.Enable(true, type);

            if (shooted)
            {
                shooted = false;
                // For example, sight 7 with a plus of 3 and a max of 12 becomes 10, but with a max
                // of 9 it would stop at 9.
                sight = Mathf.Min(sight + PlusSight, MaxSight);
            }

            // Recovery is in units per second. For example, 10 × 0.02 removes 0.2 per frame, then
            // the clamp keeps the value inside the weapon's min and max.
            if (sight > MinSight) sight -= Time.deltaTime * Recovery;
            sight = Mathf.Clamp(sight, MinSight, MaxSight);

            CrosshairPanel.Instance.Draw(sight);
        }
    }

    public void OnPostRender()
    {
        if (warrior == null || !warrior.alive || weapon == null) return;
        if (!weapon.Prepared) return;
        if (!Judger.IsTelescope(weapon.PrepareType)) return;

        // The material is created once on demand, and its pass must be set before the GL calls.
        CreateLineMaterial();
        lineMaterial.SetPass(0);

        DrawTeleScopeTag(CircleRadius);
    }

    float MinSight
    {
        // Both bounds add 2 to the weapon's distribution. Without a weapon they fall back to 5,
        // giving 7.
        get { return (weapon != null ? weapon.DistributionMin : 5) + 2; }
    }

    float MaxSight
    {
        get { return (weapon != null ? weapon.DistributionMax : 5) + 2; }
    }

    float PlusSight
    {
        get { return weapon != null ? weapon.DistributionPlus : 0; }
    }

    float Recovery
    {
        // Without a weapon, the recovery rate falls back to 10 per second.
        get { return weapon != null ? weapon.DistributionRecovery : 10f; }
    }

    void DrawTeleScopeTag(float radius)
    {
        GL.PushMatrix();
        // The pixel matrix makes the draw coordinates screen pixels, with the origin at the bottom
        // left.
        GL.LoadPixelMatrix(0, Screen.width, 0, Screen.height); // Reset modelview matrix

//draw crosshair
        //long
        Drawings.DrawQuad(ColorSight, centerX - .5f, 0f, 1f, Screen.height);
        //short
        Drawings.DrawQuad(ColorSight, 0f, centerY - .5f, Screen.width, 1f);
//draw mask
        DrawInverseCircle(ColorBack);
        
        GL.PopMatrix();
    }

    void CreateLineMaterial()
    {
        if (!lineMaterial) lineMaterial = Drawings.CreateLineMaterial();
    }

    /// <summary>
    /// Four inverse fans, one per corner at rotations 0, 90, 180 and 270, are combined with four
    /// triangles. Each triangle joins a screen edge to the nearest point of the circle, and
    /// together they cover the screen outside the circle. Width and height are one pixel larger so
    /// the outer edges are covered. This method uses a non-truncated center, which differs from the
    /// fields set in Start.
    /// </summary>
    void DrawInverseCircle(Color color)
    {
        float width = Screen.width + 1, height = Screen.height + 1;
        float centerX = Screen.width * .5f, centerY = Screen.height * .5f;
        float radius = CircleRadius;

        Drawings.DrawInverseFan(color, width, height, centerX, centerY, radius, 0);
        Drawings.DrawInverseFan(color, 0, height, centerX, centerY, radius, 90);
        Drawings.DrawInverseFan(color, 0, 0, centerX, centerY, radius, 180);
        Drawings.DrawInverseFan(color, width, 0, centerX, centerY, radius, 270);

        Drawings.DrawTriangle(color, 0, 0, centerX, centerY - radius, width, 0);
        Drawings.DrawTriangle(color, 0, 0, centerX - radius, centerY, 0, height);
        Drawings.DrawTriangle(color, 0, height, centerX, centerY + radius, width, height);
        Drawings.DrawTriangle(color, width, 0, centerX + radius, centerY, width, height);
    }
}
