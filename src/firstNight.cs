/*
 * First night phase: fires a pooled bossNightZidan from the boss every firstAttackSpeed seconds
 * and changes phase as HP drops.
 */
using UnityEngine;

public class firstNight : IState
{
    private float attackSpeed;
    private float timer;

    public void Start()
    {
        attackSpeed = bossNightStatesControl.intance.firstAttackSpeed;
    }

    public void Update()
    {
        timer += Time.deltaTime;
        if (timer >= attackSpeed)
        {
            popZidan();
            timer = 0;
        }

        if (bossNightStatesControl.intance.HP < 70)
        {
            bossNightStatesControl.intance.changeState(bossNightState.second);
        }

        // Checked after the 70 test, so if HP is already below 10 both switches run in one frame,
        // second then three.
        if (bossNightStatesControl.intance.HP < 10)
        {
            bossNightStatesControl.intance.changeState(bossNightState.three);
        }
    }

    private void popZidan()
    {
        GameObject zid = ObjectPool.intance.getObjByTag("bossNightZidan");
        zid.transform.position = bossNightStatesControl.intance.transform.position;
        zid.SetActive(true);
    }

    public void Exit()
    {
    }
}
