/*
 * Shows a dropped honor as a gold, silver or copper model, chosen by amount, and optionally
 * attaches a pickup effect under effectPos.
 */
using UnityEngine;
using client;
using client.data;
using com.syvanex.data;

public class ADropHonor : MonoBehaviour
{
    public GameObject effect;
    public Transform effectPos;
    public GameObject gold;
    public GameObject silver;
    public GameObject copper;

    GameObject effectObj;

    public enum HonorTag
    {
        Gold,
        Silver,
        Copper,
    }

    public void Set(int amount, bool pickable)
    {
        var tag = CalcHonorLevel(amount);

        gold.SetActive(tag == HonorTag.Gold);
        silver.SetActive(tag == HonorTag.Silver);
        copper.SetActive(tag == HonorTag.Copper);

        // Any earlier effect is removed first, so repeated Set calls never stack effects.
        if (effectObj != null) { Destroy(effectObj); effectObj = null; }

        if (pickable)
        {
            effectObj = (GameObject)Instantiate(effect);
            var t = effectObj.transform;
            t.parent = effectPos;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
        }
    }
	
	public static HonorTag CalcHonorLevel(int amount)
	{
	    // Game type 0 gives gold at 5 or more, silver at 4 and copper at 3 or less. Any other type
	    // gives gold at 10 or more, silver at 8 or 9 and copper at 7 or less. With no current
	    // reward the result is always copper.
	    var reward = DataPool.CurrentGameReward;
        if (reward != null)
        {
            if (reward.gameType == 0)
            {
                return amount >= 5 ? HonorTag.Gold : (amount > 3 ? HonorTag.Silver : HonorTag.Copper);
            }
            else
            {
                return amount >= 10 ? HonorTag.Gold : (amount > 7 ? HonorTag.Silver : HonorTag.Copper);
            }
        }
        return HonorTag.Copper;
	}
}
