/*
 * Second sun phase: scales the boss up and turns on its second-phase object, switches to the third
 * phase below 40 HP, and turns that object off in Exit.
 */
using UnityEngine;

public class bossSunSecond : IState
{
	public void Start()
	{
        //开启层激光
        bossSunStatesControl.intance.transform.localScale=new Vector3(10,10,1);
        bossSunStatesControl.intance.useSecondState();
    }

	public void Update()
	{
        if (bossSunStatesControl.intance.HP < 40)
        {
            bossSunStatesControl.intance.changeState(bossSunState.three);
        }
	}

    public void Exit()
    {
        //关闭层激光
        bossSunStatesControl.intance.stopSecondState();
    }
}
