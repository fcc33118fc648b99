/// <summary>
/// Dialog whose title and notes come from TextPool entries 655 and 656 at Awake. Close only hides
/// it. The gacha button calls DialogMgr.HideAndClear and then loads GachaWindow.
/// </summary>
public class PieceGuideDialog : Dialog
{
    public UnityEngine.GameObject close;
    public UnityEngine.GameObject gacha;
    public UILabel title, notes;

    public override void Awake()
    {
        UIEventListener.Get(close).onClick += this.OnClose;
        UIEventListener.Get(gacha).onClick += this.OnGacha;

        title.text = TextPool.Get(655);
        notes.text = TextPool.Get(656);
    }

    private void OnClose(UnityEngine.GameObject go)
    {
        DialogMgr.Hide(this);
    }

    private void OnGacha(UnityEngine.GameObject go)
    {
        DialogMgr.HideAndClear(this);
        WindowMgr.LoadWindow("GachaWindow");
    }
}
