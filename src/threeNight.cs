using UnityEngine;

/// <summary>
/// This state reads and switches the moon boss controller, not the night one.
/// </summary>
public class threeNight : IState
{
    public void Start()
    {
    }

    public void Update()
    {
        if (bossMoonStatesControl.intance.HP < 30)
        {
            bossMoonStatesControl.intance.changeStates(bossMoonState.first);
        }
    }

    public void Exit()
    {

    }
}
