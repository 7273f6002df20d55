/*
 * Third night phase: waits for HP to reach 0 or below, then switches to death.
 */
using UnityEngine;

public class threeNight : IState
{
    public void Start()
    {
    }

    public void Update()
    {
        if (bossNightStatesControl.intance.HP <= 0)
        {
            bossNightStatesControl.intance.changeState(bossNightState.die);
        }
    }

    public void Exit()
    {

    }
}
