/*
 * Death state: entering it hides both boss-player objects, sets playerIsDie, spawns the physics
 * death object, freezes the player and starts the death screen. Update and Exit do nothing.
 */
using UnityEngine;
/// <summary>
/// 死亡状态类
/// </summary>
public class DieState : IState
{
    public void Start()
    {
        playBtnManager.intance.hideAllPlayerBoss();
        playerStatesControl.intance.playerIsDie =true;//修改角色死亡条件
        playerStatesControl.intance.createPhyDie();//创建物理动画
        playerStatesControl.intance.playerDie();//死亡方法
        AudioControl.intance.playOneShout(audioType.playerDie);
        playBtnManager.intance.onPlayerDie();//死亡界面
    }

    public void Exit()
    {
    }

    public void Update()
    {
    }
}
