/*
 * Plays the idle animation, waits idleTime shifted randomly by up to idleWave either way, then
 * leaves Idle, and may also reload on entry.
 */
using System.Collections;
using UnityEngine;
using intelligence;

public class IdleState : BaseState {

    public IdleState()
        : base() { }

    public override void Enter() {
        base.Enter();
        robot.animationAct.EnterIdle();
        StartCoroutine(Idling());
        if (robot.IsIdle && 0 < robot.reloadActive) {
            /*是否自动换弹夹*/
            Reloading();
        }
    }

    private IEnumerator Idling() {
        yield return new WaitForSeconds(robot.idleTime + Random.Range(-robot.idleWave, robot.idleWave));
        robot.Leave(StateType.Idle);
    }

    /*满足阀值换弹夹*/
    private void Reloading() {
        var cache = client.DataPool.GetPlayerData(robot.soldier.roleid);
        if (null != cache && Judger.IsConventional(cache.weaponpos)) {
            // Percent of the clip still loaded, so 6 of 30 rounds gives 20, and a reloadActive of
            // 20 or more then triggers Reload.
            var percent = 100 * cache.ammoInClip / GameData.instance.GetGun(cache.weaponid).clip;
            if (percent <= robot.reloadActive) {
                robot.Reload();
            }
        }
    }
}
