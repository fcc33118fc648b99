/// <summary>
/// Dialog with two buttons. Close only hides it. The legend button hides it too, then opens
/// UpgradeListWindow, but only when Deblocker.CheckOpen passes for the "Enhance" feature.
/// </summary>
public class LegendCard : Dialog
{
    public UnityEngine.GameObject close;
    public UnityEngine.GameObject legend;

    public override void Awake()
    {
        UIEventListener.Get(close).onClick += this.OnClose;
        UIEventListener.Get(legend).onClick += this.OnLegend;
    }

    private void OnClose(UnityEngine.GameObject go)
    {
        DialogMgr.Hide(this);
    }

    private void OnLegend(UnityEngine.GameObject go)
    {
        DialogMgr.Hide(this);
        if(Deblocker.CheckOpen("Enhance", true)) WindowMgr.LoadWindow("UpgradeListWindow");
    }
}
