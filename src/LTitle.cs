/// <summary>
/// Titles of the layout store; LLayout.DeleteAll covers 0 to 19.
/// </summary>
public enum LTitle
{
    Rocker,
    Trigger,
    Pose,
    Jump,
    Weapon,
    Reload,
    Bullet,
    Intro,
    Pick,
    Sight,
    FireAuto,
    Chop,
    Telescope,
    Grenade,
    Flash,
    Switch,
    Jump2,
    NavMap,
    Locate,
    RedPack,
}
