/*
 * Shows the watched player's biochemistry level, progress and stat bonus, worked out from bioExp
 * and the current GameRule each time Invalidate runs. OnEnable draws the bar once and installs
 * Invalidate as the BattleEvent handler for experience and view changes. OnDisable clears both
 * handlers. After a redraw with positive experience, TwinkleTask flashes the widget's colour
 * twice. A shared counter lets a newer flash cut off an older one.
 */
using System.Collections;
using System.Text;
using UnityEngine;
using com.syvanex.data;

public class BioLevelBar : MonoBehaviour
{
    public enum Type
    {
        Human,
        Zimbie,
    }

    public Type type;
    public UISprite icon;
    public UILabel level;
    public UILabel addition;
    public UISlider progress;
    private int twinkleIndex;
  

    public void OnEnable()
    {
        // Draws once before any event arrives. The plain assignments below replace any handler set
        // earlier rather than adding to it.
        Invalidate();
        BattleEvent.BioExpChange = Invalidate;
        BattleEvent.ViewChange = Invalidate;
    }

    public void OnDisable()
    {
        BattleEvent.BioExpChange = null;
        BattleEvent.ViewChange =null;
    }

    private void Invalidate()
    {
        client.data.PlayerData player = client.DataPool.HeroData;
        // Falls back to the observed player when there is no hero or the hero is dead.
        if (player == null || !player.Alive) // 如果是回访, 人类感染则读取原来被感染的僵尸的积分
        {
            player = client.DataPool.GetPlayerData(Status.ObservedId);
        }
        if (player != null)
        {
            GameRule rule = client.DataPool.CurrentGameRule;
            // A non-positive zombieExpNeed stops the redraw for both sides, so the labels keep
            // their previous text.
            if (rule.zombieExpNeed <= 0)
            {
                return;
            }

            if (player.IsZombie)
            {
                // Example: bioExp 250, zombieExpNeed 100 and zombieMaxLv 5 give LV.2 and a slider
                // of 250/500 = 0.5. Integer division truncates the level.
                int lv = player.bioExp / rule.zombieExpNeed;
                level.text = new StringBuilder("LV.").Append(lv).ToString();
                progress.sliderValue = (float)player.bioExp / (rule.zombieMaxLv * rule.zombieExpNeed);
                int hpPlus = 0;
                if (player.Property != null)
                {
                    // The bonus grows linearly with level: level 2 with hpPlus 30 shows +60.
                    // Without a Property it shows +0.
                    hpPlus = lv * player.Property.hpPlus;
                }
                addition.text = new StringBuilder(TextPool.GetConcept(94)).Append("+").Append(hpPlus).ToString();
            }
            else
            {
                int lv = player.bioExp / rule.humanExpNeed;
                level.text = new StringBuilder("LV.").Append(lv).ToString();
                progress.sliderValue = (float)player.bioExp / (rule.humanMaxLv * rule.humanExpNeed);
                addition.text = new StringBuilder(TextPool.GetConcept(89)).Append("+").Append(lv * rule.humanAtkPerLv).ToString();
            }
            if (player.bioExp > 0) // 防止obs模式一开始就显示级别发生了变化
            {
                StartCoroutine(TwinkleTask(0.15f, Color.white, Colors.Tran));
            }
        }
    }

    private IEnumerator TwinkleTask(float gap, Color from, Color to)
    {
        // Each call takes a new ticket. If a later call raises twinkleIndex, this one stops after
        // its current wait, so only the newest flash keeps running.
        int tmpIndex = ++twinkleIndex;

        for (int times = 0; times < 2; times++)
        {
            // Two cycles, each going to `to` and back to `from`, with every leg lasting `gap`
            // seconds; 0.15 gives 0.6 s in all.
            TweenColor.Begin(gameObject, gap, to);
            yield return new WaitForSeconds(gap);
            if (tmpIndex != twinkleIndex)
            {
                yield break;
            }

            TweenColor.Begin(gameObject, gap, from);
            yield return new WaitForSeconds(gap);
            if (tmpIndex != twinkleIndex)
            {
                yield break;
            }
        }
    }
}
