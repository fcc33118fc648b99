/*
 * Holds the data of one server line and renders it as a row with a name, a load bar and a load
 * label. All rendering happens synchronously in ForceRender; Render calls it and returns no
 * coroutine.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

public class LineItemData
{
    public int line;
    public string name;
    public int roomCount;
    public int maxRoom;

    /// <summary>
    /// Full only when a positive room limit has been reached, so a limit of 0 never counts as full.
    /// </summary>
    public bool Full { get { return 0 < maxRoom && roomCount >= maxRoom; } }
}

public class LineListItem : BaseListItem<LineItemData>
{
    public UILabel lineId;
    public UISlider statusBar;
    public UILabel statusLabel;
    public UISprite statusSprite;

    public override void ForceRender()
    {
        bool readServer = false;

        LineName  serverLineName= GameData.instance.GetLineName(data.line);
        if (serverLineName != null)
        {
            lineId.text = serverLineName.name;
            readServer = true;
        }

        if (data.line == 0)
        {
            if(!readServer) lineId.text = TextPool.Get(189);
            lineId.color = new Color(0, 1, 1);
        }
        else if (data.line == 1)
        {
            if (!readServer) lineId.text = TextPool.GetConcept(95);
            lineId.color = new Color(0.941176474f, 0.6274509f, 0.1568628f);
        }
        else
        {
            if (!readServer) lineId.text = TextPool.Get(175, data.line);
        }

        // Load fraction; e.g. 3 of 10 rooms gives 0.3, which selects text 79, and 1 of 10 rooms
        // gives 0.1, which selects text 78.
        float state = (float)data.roomCount / (float)data.maxRoom;
        statusBar.sliderValue = state;

        string str;
        if (state < 0.25)
            str = TextPool.Get(78);
        else if (0.25 < state && state < 0.5)
            str = TextPool.Get(79);
        else
            str = TextPool.Get(80);
        statusLabel.text = str;
    }

    public override Coroutine Render(MonoBehaviour coMgr)
    {
        ForceRender();
        return null;
    }

    protected override sealed IEnumerator RenderTask()
    {
        yield break;
    }
}
