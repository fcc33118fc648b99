using UnityEngine;

/// <summary>
/// One fight mission of the rewards panel. Its state comes from the server: 0 not done yet, 1 done
/// and waiting to be claimed, 2 claimed. The claim button works, and its effect plays, only while
/// the state is 1.
/// </summary>
public class MissionBar : MonoBehaviour
{
    public const short Undone = 0;
    public const short Claimable = 1;
    public const short Claimed = 2;

    public UIButton btn;
    public ParticleSystemController effect;
    /// <summary>
    /// Optional mark shown once the reward is claimed.
    /// </summary>
    public GameObject claimed;

    private short state = Undone;
    private bool paused;

    public void UpdateState(short state)
    {
        this.state = state;
        btn.isEnabled = state == Claimable;

        if (claimed != null)
        {
            claimed.SetActive(state == Claimed);
        }

        RefreshEffect();
    }

    /// <summary>
    /// Pauses the effect while a dimmer covers the panel.
    /// </summary>
    public void PauseEffect(bool pause)
    {
        paused = pause;
        RefreshEffect();
    }

    private void RefreshEffect()
    {
        if (effect == null)
        {
            return;
        }

        if (state != Claimable)
        {
            effect.Stop(true);
        }
        else if (paused)
        {
            effect.Pause(true);
        }
        else
        {
            effect.Play(btn.transform.position, true);
        }
    }
}
