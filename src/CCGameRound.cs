/*
 * Shows one bracket round: the cup icon, a countdown and up to pairs.Length match pairs. Render
 * starts the countdown, plays one of two effects based on the cup's gem value, and renders the
 * pairs one at a time, waiting for each before the next. Pairs beyond the number of infos are
 * cleared.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.io;
using com.syvanex.data;
using com.syvanex.fight;
using System.Collections.Generic;

public class CCGameRound : MonoBehaviour, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
    public const int MarshalId = 24;

    public UISprite troohy;
    public UILabel time;
    public CCGamePair[] pairs;

    public EffectController cc;
    public EffectController ec;

    /// <summary>
    /// lefttime &gt;= 0 is passed on as rise, so a negative time draws pairs with no entry
    /// animation or defeat mark. Infos beyond pairs.Length are ignored; with three pairs and five
    /// infos, only the first three are drawn.
    /// </summary>
    public IEnumerator Render(AssetLoader loader, ChampionCup cup, LinkedList<ChampionCupMatchPairInfo> infos, int lefttime)
    {
        troohy.spriteName = cup.icon;       
        StartCoroutine(TimeTask(lefttime));

        // A cup with gem above zero plays cc; any other cup plays ec.
        if(cup.gem > 0)
            cc.Play(true);
        else
            ec.Play(true);

        int i = 0;
        foreach(ChampionCupMatchPairInfo info in infos)
        {
            yield return StartCoroutine(pairs[i].Render(loader, info, lefttime >= 0));
            if(++i >= pairs.Length)
                break;
        }

        while(i < pairs.Length)
        {
            pairs[i].Clear();
            i++;
        }
    }

    public void Clear(bool actived = false)
    {
        for(int i = 0; i < pairs.Length; i++)
            pairs[i].Clear();

        cc.Stop();
        ec.Stop();

        gameObject.SetActive(actived);
    }

    /// <summary>
    /// Updates once per second. With lefttime 3 the label changes three times, one second apart,
    /// and then shows 00:00; zero or a negative value shows 00:00 at once.
    /// </summary>
    IEnumerator TimeTask(int lefttime)
    {
        while(lefttime > 0)
        {
            time.text = Util.ToMMSS(lefttime);
            yield return new WaitForSeconds(1.0f);
            lefttime--;
        }

        time.text = "00:00";
    }

    #region IMarshalableBehavior implementation
    /// <summary>
    /// The pair count goes into the stream so unmarshal can size the array before reading the pair
    /// slots. Those slots start at index 4, after the four fixed references.
    /// </summary>
    public OctetsStream marshal(OctetsStream os)
    {
        os.marshal(pairs.Length);

        ResourceHolder loader = GetComponent<ResourceHolder>();
        if(loader == null)
            loader = gameObject.AddComponent<ResourceHolder>();

        loader.holdedResource = new UnityEngine.Object[4 + pairs.Length];
        loader.holdedResource[0] = troohy;
        loader.holdedResource[1] = time;
        loader.holdedResource[2] = cc;
        loader.holdedResource[3] = ec;

        int index = 4;
        for(int i = 0; i < pairs.Length; i++)
            loader.holdedResource[index++] = pairs[i].gameObject;

        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder loader = GetComponent<ResourceHolder>();
        if(loader == null)
            return os;

        pairs = new CCGamePair[os.unmarshal_int()];
        troohy = (UISprite)loader.holdedResource[0];
        time = (UILabel)loader.holdedResource[1];
        cc = (EffectController)loader.holdedResource[2];
        ec = (EffectController)loader.holdedResource[3];

        int index = 4;
        for(int i = 0; i < pairs.Length; i++)
            pairs[i] = Util.UnmarshalBehaviourAsType<CCGamePair>(loader.holdedResource[index++]);

        return os;
    }
    #endregion
}
