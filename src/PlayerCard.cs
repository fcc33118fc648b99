/*
 * Clears a player card whenever it is disabled, so a reused card shows nothing from its previous
 * player.
 */
using UnityEngine;

public class PlayerCard : MonoBehaviour 
{
    public UITexture head;            
    public UISprite ownerState;       
    public UILabel playerName;        
    public UITexture rank;            
    public UILabel level;
    public UISprite ready;
    public UISprite[] vips;
    public GameObject monthCard;

    public VipLevel vipLevel;

    public void OnDisable()
    {
        NGUITools.SetActive(head.gameObject, false);
        NGUITools.SetActive(rank.gameObject, false);
        rank.mainTexture = null;
        head.mainTexture = null;
        playerName.text = string.Empty;
        // Level, ready and monthCard are optional and checked for null.
        if (level != null)
            level.text = string.Empty;
        if (ready != null)
            NGUITools.SetActive(ready.gameObject, false);
        if (monthCard != null)        
            NGUITools.SetActive(monthCard, false);        
    }
}
