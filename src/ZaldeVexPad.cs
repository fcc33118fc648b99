/*
 * Handles gamepad input for the death and equip screens, only while there is no hero data or the
 * hero is dead. An active death screen takes priority: Start calls Reborn, and Left or Right calls
 * View with false or true. Otherwise an active equip screen turns Start into GameUIFacade.onEnter.
 */
using UnityEngine;
using com.syvanex.data;
using client;
using client.data;

public class ZaldeVexPad: MonoBehaviour
{
    public BattleEquip equip;
    public BattleDeath death;

    public void Update()
    {
        var data = DataPool.HeroData;
        // Null hero data does not return here, so input is also handled before the hero exists.
        if (data != null && data.Alive) return;

        if (death != null && death.gameObject.activeInHierarchy)
        {
            if (GamePad.GetButtonDown(GamePad.Button.Start))
            {
                death.Reborn();
            }
            else if (GamePad.GetButtonDown(GamePad.Button.Left))
            {
                death.View(false);
            }
            else if (GamePad.GetButtonDown(GamePad.Button.Right))
            {
                death.View(true);
            }
            // Returning here keeps the equip screen from reacting while the death screen is shown.
            return;
        }

        if (equip != null && equip.gameObject.activeInHierarchy)
        {
            if (GamePad.GetButtonDown(GamePad.Button.Start)) GameUIFacade.onEnter();
        }
    }
}
