using UnityEngine;

/// <summary>
/// MiniMap information
/// </summary>
class MiniMapInfo
{
    /// <summary>
    /// transform of the warriors
    /// </summary>
    public Transform objTrans;
    /// <summary>
    /// These references and the fields below are plain data; the class holds no logic.
    /// </summary>
    public Transform miniMapTrans;
    public UISprite miniMapSprite;
    public GameObject miniGo;
    public Warrior warrior;
    /// <summary>
    /// id of player
    /// </summary>
    public int id;
    /// <summary>
    /// last Visible time
    /// </summary>
    public float lastVisibleTime;
}
