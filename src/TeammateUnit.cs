/*
 * One teammate row showing a shortened name, the score, HP and a revive button for the dead. Flush
 * binds a player or clears and hides the row for null. While enabled, injure and free-relive
 * events for the bound roleid refresh the HP. They also switch between the score and the revive
 * button. The hero's row is tinted with the hero colour.
 */
using client;
using client.data;
using System.Globalization;
using UnityEngine;

public class TeammateUnit : MonoBehaviour
{
    public UILabel title;
    public UILabel score;
    public UISlider hp;
    public TeammateRelive relive;

    private PlayerData playerData;

    public void OnEnable()
    {
        EventManager.AddListener(BattleEvent.Player_Injure, OnPlayerInjure);
        ClientManager.FreeReliveChanged += OnFreeReliveChanged;
    }

    public void OnDisable()
    {
        EventManager.RemoveListener(BattleEvent.Player_Injure, OnPlayerInjure);
        ClientManager.FreeReliveChanged -= OnFreeReliveChanged;
    }

    /// <summary>
    /// A null player hides the row and resets its text, HP and revive button. Otherwise the row is
    /// shown and filled.
    /// </summary>
    public void Flush(client.data.PlayerData data)
    {
        playerData = data;

        if (playerData == null)
        {
            gameObject.SetActive(false);
            score.text = title.text = string.Empty;
            relive.gameObject.SetActive(false);
            hp.sliderValue = 0f;
        }
        else
        {
            gameObject.SetActive(true);

            title.text = Format(playerData.name);
            score.text = playerData.score.ToString(CultureInfo.InvariantCulture);
            FillColor();

            hp.sliderValue = playerData.hp / playerData.hpmax;
            // A living player shows the score. A dead one hides it and hands over to
            // relive.Startup, which decides whether the button appears.
            if (playerData.Alive)
            {
                score.gameObject.SetActive(true);
                relive.gameObject.SetActive(false);
            }
            else
            {
                score.gameObject.SetActive(false);
                relive.Startup(playerData);
            }
        }
    }

    /// <summary>
    /// Names of four or more characters keep three plus an ellipsis: "Alexander" becomes "Ale...".
    /// Shorter names stay as they are.
    /// </summary>
    private static string Format(string player)
    {
        return player.Length < 4 ? player : string.Format("{0}...", player.Substring(0, 3));
    }

    /// <summary>
    /// Matches on roleid but reads HP from the bound playerData, not from the event data.
    /// </summary>
    private void OnPlayerInjure(GameEvent e)
    {
        PlayerData data = e.data as PlayerData;
        if (data != null && playerData != null && data.roleid == playerData.roleid)
        {
            hp.sliderValue = playerData.hp / playerData.hpmax;
            if (playerData.Alive)
            {
                relive.gameObject.SetActive(false);
            }
            else
            {
                relive.Startup(playerData);
            }
        }
    }

    private void OnFreeReliveChanged(int roleid)
    {
        if (playerData != null && playerData.roleid == roleid)
        {
            hp.sliderValue = playerData.hp / playerData.hpmax;
            if (playerData.Alive)
            {
                relive.gameObject.SetActive(false);
            }
            else
            {
                relive.Startup(playerData);
            }
        }
    }

    /// <summary>
    /// The hero's row uses Colors.Hero and other rows use white. The outline is the same colour
    /// times 0.625 on every channel, alpha included.
    /// </summary>
    private void FillColor()
    {
        if (DataPool.IsHero(playerData.roleid))
        {
            score.color = Colors.Hero;
            title.color = Colors.Hero;
            score.effectColor = Colors.Hero * 0.625f;
            title.effectColor = Colors.Hero * 0.625f;
        }
        else
        {
            score.color = Color.white;
            title.color = Color.white;
            score.effectColor = Color.white * 0.625f;
            title.effectColor = Color.white* 0.625f;
        }
    }
}
