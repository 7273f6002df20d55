/*
 * Player attack state: entering it takes an inactive pooled "playerZidan" projectile, moves it to
 * the player, activates it and plays the sound. It then returns to idle once the attack interval
 * runs out.
 */
using UnityEngine;
/// <summary>
/// 攻击状态类
/// </summary>
public class AttackState : IState
{
    private float attackSpeed;
    GameObject goZidan;
    public void Start()
    {
        attackSpeed = playerStatesControl.intance.attackSpeed;//获取攻击间隔时间
        goZidan = ObjectPool.intance.getObjByTag("playerZidan");//获得飞镖游戏对象
        goZidan.transform.position = playerStatesControl.intance.transform.position;
        goZidan.SetActive(true);//激活它
        AudioControl.intance.playOneShout(audioType.playerZidan);
    }

    public void Update()
    {
        //在攻击间隔时间内减少，如果间隔时间小于0，则代表攻击结束转向空闲
        attackSpeed-=Time.deltaTime;
        if(attackSpeed<=0)
        {
            playerStatesControl.intance.changeState(playerState.idle);
        }
    }
    public void Exit()
    {
    }
}
