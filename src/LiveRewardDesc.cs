/*
 * Fills in an activity reward entry. On enable it looks up the LiveReward for levelid and writes
 * liveDemand into the Activity child label and the gold, honor, gem and exp rewards into the Prize
 * child label, using TextPool templates. Unknown ids leave the labels unchanged.
 */
using UnityEngine;
using com.syvanex.data;

public class LiveRewardDesc : MonoBehaviour
{
    public int levelid = 0;
    
	private UILabel title;
	private UILabel prize;	
	
	private static string GetTitle(LiveReward reward)
	{
		return TextPool.Get(423, reward.liveDemand);
	}
	
	private static string GetDecs(LiveReward reward)
	{
		return TextPool.Get(424, reward.rewardGold, reward.rewardHonor, reward.rewardGem, reward.rewardExp);
	}
    
    public void Awake()
    {
        title = transform.FindChild("Activity").GetComponent<UILabel>();
        prize = transform.FindChild("Prize").GetComponent<UILabel>();
    }
    
    public void OnEnable()
    {
        var akw = GameData.instance.GetLiveReward(levelid);
        if(akw != null)
        {
            title.text = GetTitle(akw);
            prize.text = GetDecs(akw);
        }
    }
}
