/*
 * Night boss death state: everything happens on entry, ending the fight and destroying the boss at
 * once.
 */
using UnityEngine;

public class dieNight : IState
{
    public void Start()
    {
        playBtnManager.intance.hideAllPlayerBoss();
        bossNightStatesControl.intance.parentEnv.showBossEnd();
        bossNightStatesControl.intance.reSet();
    }

    public void Update()
    {
       
    }

    public void Exit()
    {     
    }
}
