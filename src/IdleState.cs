/*
 * Idle state: entering it stops the player, re-parents the trail under the idle anchor and, when
 * not grounded, raises gravity scale to 5 so the player falls. Each tick it switches to run once
 * the horizontal input leaves the ±0.1 dead zone. Exit sets gravity scale back to 1.
 */
using UnityEngine;

/// <summary>
/// 空闲状态类
/// </summary>
public class IdleState : IState
{
    Rigidbody2D playerRig;
    public void Start()
    {
        // The same IdleState instance is reused for every entry, so the rigidbody is fetched once
        // and cached.
        if(this.playerRig == null)
        {
            playerRig = playerStatesControl.intance.getPlayerRig();
        }

        playerRig.velocity = Vector2.zero;//速度重置
        tuoweiPlayer();
        //如果不下落的话，角色会停在空中（bug代码）
        if(!playerStatesControl.intance.isDown)
        {
            playerRig.gravityScale = 5;
        }
    }

    public void Update()
    {
        //获取界面中摇杆的状态，如果不是零那么代表进入run状态
        float horizontal = playerStatesControl.intance.Horizontal;
        if(Mathf.Abs(horizontal)>0.1f)//摇杆浮动值如果大于0.1f则进入run状态
        {
            playerStatesControl.intance.changeState(playerState.run);
        }
    }
    public void Exit()
    {
        // Exit sets gravity scale to 1 even when Start left it unchanged.
        playerRig.gravityScale = 1;
    }

    /// <summary>
    /// 拖尾重设父物体以及适当的坐标
    /// </summary>
    void tuoweiPlayer()
    {
        // Re-parenting and zeroing localPosition puts the trail exactly on the idle anchor.
        playerStatesControl.intance.getTraiTrans().parent =playerStatesControl.intance.getIdleTrans();
        playerStatesControl.intance.getTraiTrans().localPosition = Vector3.zero;
    }
}
