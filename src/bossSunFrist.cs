/*
 * First sun phase: fires a pooled bullet from the boss every attackSpeed seconds and moves to the
 * second phase once HP falls below 70.
 */
using UnityEngine;

public class bossSunFrist : IState
{
    private float attackSpeed;
    private float timer;

	public void Start()
	{
        // Index 1 of the first-state data gives 3.5 seconds. At 4 damage per hit, the phase ends
        // after 8 hits (100 to 68).
        attackSpeed = bossSunStatesControl.intance.getDate(1);
	}

	public void Update()
	{
       
        timer += Time.deltaTime;
        if (timer >= attackSpeed)
        {
            popZidan();
            timer = 0;
        }

        if (bossSunStatesControl.intance.HP <70)
        {
            bossSunStatesControl.intance.changeState(bossSunState.second);
        }
    }

    private void popZidan()
    {
        GameObject zid = ObjectPool.intance.getObjByTag("bossSunZidan");
        zid.transform.position = bossSunStatesControl.intance.transform.position;
        zid.SetActive(true);
    }

    public void Exit()
    {
    }
}
