/*
 * Entry dialog that lets the player choose between creating and joining a guild.
 */
using UnityEngine;

public class GuildAsk : Dialog
{
    public void onCreate()
    {
        // Creation is gated by the "CreateClan" unlock check. When it fails, the dialog stays
        // open.
        if (Deblocker.CheckOpen("CreateClan", true))
        {
            DialogMgr.Hide(this);
            // GuildCreator reads this static type when it renders, so it must be set before the
            // load.
            GuildCreator.type = GuildCreator.Type.Create;
            DialogMgr.Load("GuildCreator");
        }
    }

    public void onJoin()
    {
        DialogMgr.Hide(this);
        DialogMgr.Load("JoinGuild");
    }
}
