using UnityEngine;

/// <summary>
/// Third sun phase: shows the laser and dies once HP is 0 or below.
/// </summary>
public class bossSunThree : IState
{
	public void Start()
	{
        bossSunStatesControl.intance.useThreeState();
    }

	public void Update()
	{
        if (bossSunStatesControl.intance.HP<=0)
        {
            bossSunStatesControl.intance.changeState(bossSunState.die);
        }
    }

    public void Exit()
    {
        bossSunStatesControl.intance.stopThreeState();
    }
}
