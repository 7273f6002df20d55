/*
 * Second night phase: switches to the third phase below 50 HP and to death below 0; below 0, both
 * switches run in one frame.
 */
using UnityEngine;

public class secondNight : IState
{
    public void Start()
    {
       
    }

    public void Update()
    {
        if (bossNightStatesControl.intance.HP<50)
        {
            bossNightStatesControl.intance.changeState(bossNightState.three);
        }

        if (bossNightStatesControl.intance.HP < 0)
        {
            bossNightStatesControl.intance.changeState(bossNightState.die);
        }
    }

    public void Exit()
    {
    }
}
