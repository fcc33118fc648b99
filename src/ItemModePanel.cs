/*
 * Drives a two-slot skill bar and a single timed buff indicator, loading their icons through its
 * own AssetLoader. AddSkill starts a coroutine that waits for the icon to load and then fills the
 * next free slot. When both slots are full, it shifts slot 1 into slot 0 and reuses slot 1.
 * OnSkillUsed empties a slot and compacts the rest toward slot 0. Button clicks are passed to
 * ItemModeLogic.UseSkill with the slot index. Hide cancels the buff and pending loads, clears
 * every slot and releases loaded assets.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;
using com.syvanex;

public class ItemModePanel : MonoBehaviour
{
    public GameObject uiWidgets;
    public UITexture[] skillBtnSprites;
    public UILabel[] skillLabels;
    public GameObject[] skillBtnObjs;
    /// <summary>
    /// Set in Awake; a second instance logs an error and then replaces the first.
    /// </summary>
    public static ItemModePanel Instance { get; private set; }
    private AssetLoader assetLoader;
    /// <summary>
    /// Index of the next free slot; it ranges over 0 to 2 with two slots, and 2 means both are
    /// filled.
    /// </summary>
    private int nextActiveIdx = 0;

    public void Awake()
    {
        if (Instance != null)
        {
            Debug.LogError("Singleton ItemModeSkillPanel ReCreate",Instance.gameObject);
        }

        Instance = this;
        assetLoader = gameObject.AddComponent<AssetLoader>();
        for( int i = 0 ; i < skillBtnObjs.Length ; i++ )
        {
            // Copied per iteration because a for-loop variable is shared by every lambda, so
            // without the copy each button would report the final value of i.
            int index = i ;
            UIEventListener.Get(skillBtnObjs[i]).onClick += _=>{UseSkill(index);};
        }
    }

    public void Hide()
    {
        RemoveCurrentBuf();
        ReleaseSkills();
        assetLoader.Release();
    }

    private void ReleaseSkills()
    {
        // Also stops in-flight icon loads and the buff timer, so no coroutine can write into a
        // slot after it is cleared.
        StopAllCoroutines();

        for( int i = 0 ; i < skillBtnSprites.Length ; i++ )
        {
            skillBtnSprites[i].mainTexture = null;
        }

        for( int i = 0 ; i < skillLabels.Length ; i++ )
        {
            skillLabels[i].text = string.Empty;
        }

        foreach( var obj in skillBtnObjs )
        {
            obj.SetActive(false);    
        }

        nextActiveIdx = 0;
    }

    IEnumerator AddSkillCoroutine(Prop prop)
    {
        // Example: with both slots filled (nextActiveIdx 2), slot 1's icon and name move to slot 0
        // and the new skill will go into slot 1, leaving nextActiveIdx at 2 afterwards.
        if( nextActiveIdx > 1 )
        {
            skillBtnSprites[0].mainTexture = skillBtnSprites[1].mainTexture;
            skillLabels[0].text = skillLabels[1].text;
            nextActiveIdx = 1;
        }

        yield return LoadSkillIcon(prop.icon);

        // Another skill may have taken the last slot during the load, so the full-slots shift is
        // checked again; nextActiveIdx is read after the load, once the texture is ready.
        if( nextActiveIdx > 1 )
        {
            skillBtnSprites[0].mainTexture = skillBtnSprites[1].mainTexture;
            skillLabels[0].text = skillLabels[1].text;
            nextActiveIdx = 1;
        }

        // The icon is fetched from the loader's cache, which holds it only after LoadSkillIcon has
        // completed.
        skillBtnSprites[nextActiveIdx].mainTexture = GetSkillIcon(prop.icon);
        skillLabels[nextActiveIdx].text = prop.name;
        skillBtnObjs[nextActiveIdx].SetActive(true);
        nextActiveIdx++;
    }

    public SkillSlider skillSlider;
    public void AddSkill(com.syvanex.data.Prop prop)
    {
        skillSlider.slider.sliderValue = 0;
        StartCoroutine(AddSkillCoroutine(prop));
    }

    public void OnSkillUsed( int index , com.syvanex.data.Prop prop)
    {
        skillBtnSprites[index].mainTexture = null;
        skillLabels[index].text = string.Empty;
        // Compacting keeps the free slot at the end. Removing slot 0 while slot 1 is shown copies
        // slot 1 down and hides slot 1, so slot 0 stays visible with the surviving skill.
        nextActiveIdx--;

        if( index == 1 )
        {
            skillBtnObjs[1].SetActive(false);
        }
        else
        {
            if( skillBtnObjs[1].activeInHierarchy )
            {
                skillBtnSprites[0].mainTexture = skillBtnSprites[1].mainTexture;
                skillLabels[0].text = skillLabels[1].text;
                skillBtnSprites[1].mainTexture = null;
                skillLabels[1].text = string.Empty;
                skillBtnObjs[1].SetActive(false);
            }
            else
            {
                skillBtnObjs[0].SetActive(false);
            }
        }
    }

    private void UseSkill(int index)
    {
        ItemModeLogic.UseSkill(index);
    }

    public GameObject buffObj;
    public UITexture buffIcon;
    public SkillSlider leftTimeSlider;
    Coroutine addBufTask;

    IEnumerator AddBufCoroutine(Prop buf , int leftTime )
    {
        // Shows the buff icon, name and an inverted slider spanning leftTime. After leftTime
        // seconds it hides the indicator and forgets the task handle.
        yield return LoadSkillIcon(buf.icon);
        buffIcon.mainTexture = GetSkillIcon(buf.icon);
        buffObj.SetActive(true);

        buffLabel.text = buf.name;
        leftTimeSlider.invert = true;
        leftTimeSlider.Setup(0,leftTime);
        yield return new WaitForSeconds(leftTime);

        buffObj.SetActive(false);
        buffIcon.mainTexture = null;
        addBufTask = null;
    }

    public void AddBuf(Prop buf , int leftTime)
    {
        // Only one buff is shown; any running timer is cancelled first so it cannot hide the new
        // buff early.
        RemoveCurrentBuf();
        addBufTask = StartCoroutine(AddBufCoroutine(buf,leftTime));
    }

    public void RemoveCurrentBuf()
    {
        if( addBufTask != null )
        {
            StopCoroutine(addBufTask);
            addBufTask = null;
        }
        buffIcon.mainTexture = null;
        buffObj.SetActive(false);
    }

    Coroutine LoadSkillIcon(string iconName)
    {
        // Uses the same path prefix as GetSkillIcon; the two must agree for a finished load to be
        // found.
        return assetLoader.Load("UI/Images/Icon/Skills/" + iconName);
    }

    Texture2D GetSkillIcon(string iconName)
    {
        return AssetLoader.getResource<Texture2D>("UI/Images/Icon/Skills/" + iconName);
    }

    public UILabel buffLabel;
}
