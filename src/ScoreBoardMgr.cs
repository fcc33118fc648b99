/*
 * Builds the score board for the current game mode on the first Render, then passes it the latest
 * data on each call. Render does nothing until data has been set. The board prefab is chosen from
 * client.DataPool.GameMode, added as a child, activated and cached, so later calls reuse it even
 * if the mode changes.
 */
using UnityEngine;

/// <summary>
/// 得分板
/// </summary>
public class ScoreBoardMgr : MonoBehaviour
{
    public GameObject standard;  // 标准得分板
    public GameObject capture;   // 夺旗得分板
    public GameObject personal;
    public GameObject biochem;
    public GameObject terminator;
    public GameObject challenge;
    public GameObject hide_seek;
    private AbstractScoreBoard scoreBoard;
    private object mData;

    /// <summary>
    /// 数据
    /// </summary>
    public object data
    {
        set { mData = value; }
    }

    public void Render()
    {
        if (mData == null)
            return;

        if (null == scoreBoard)
        {
            GameObject go;
            // Modes 4, 11 and 21 share the personal board, and 12 and 15 share the challenge
            // board; any unlisted mode uses the standard one.
            switch (client.DataPool.GameMode)
            {
                case 4:
                    go = personal;
                    break;
                case 11:
                    go = personal;
                    break;
                case 21:
                    go = personal;
                    break;
                case 6:
                    go = capture;   // 夺旗得分板
                    break;
                case 8:
                    go = biochem;
                    break;
                case 10:
                    go = terminator;
                    break;
                case 12:
                    go = challenge;
                    break;
                case 15:
                    go = challenge;
                    break;
                case 16:
                    go = hide_seek;
                    break;
                default:
                    go = standard;  // 标准得分板
                    break;
            }
            GameObject obj = NGUITools.AddChild(gameObject, go);
            NGUITools.SetActive(obj, true);
            scoreBoard = obj.GetComponent<AbstractScoreBoard>();
        }
        // Hands over the stored data before each render.
        scoreBoard.data = mData;
        scoreBoard.render();
    }
}
