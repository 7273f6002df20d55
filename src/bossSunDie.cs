/*
 * Sun boss death state: on entry it hides the boss through playBtnManager, then resets the boss
 * after a 2-second countdown, which Exit rewinds.
 */
using UnityEngine;

public class bossSunDie : IState
{
    private float timer = 2;

	public void Start()
	{
        playBtnManager.intance.hideAllPlayerBoss();
	}

	public void Update()
	{
        timer -= Time.deltaTime;

        if (timer<=0)
        {
            bossSunStatesControl.intance.reSet();
        }
	}

    public void Exit()
    {
        timer = 2;
    }
}
