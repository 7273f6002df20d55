/*
 * Turns eye enemy state changes into Animator parameters. enemyEyeStateControl builds one instance
 * in its Start and calls disposeMsg after every FSM switch. The Animator is read from the
 * controller at construction, so it must already be assigned by then.
 */
using UnityEngine;

//眼球怪的动画事件
public class enemyEyeAnim {

    /// <summary>
    /// 获得到动画组件和状态控制类
    /// </summary>
    Animator anim;
    enemyEyeStateControl control;
    public enemyEyeAnim(enemyEyeStateControl control)
    {
        this.control = control;
        anim = control.getEyeAnim();
    }

    public void disposeMsg(enemyState state)
    {
        switch (state)
        {
            case enemyState.idle:
                playIdle();
                break;
            case enemyState.run:
                playRun();
                break;
            case enemyState.attack:
                playAttack();
                break;
            case enemyState.die:
                playDie();
                break;
            case enemyState.none:
                playNone();
                break;
        }
    }

    /// <summary>
    /// 开始播放静止的时候的动画
    /// </summary>
    void playIdle()
    {
        // Clears both flags before firing Idle, so neither the run nor the die flag keeps holding
        // the Animator.
        anim.SetBool("IsRun", false);   
        anim.SetBool("IsDie", false);
        anim.SetTrigger("Idle");
    }

    /// <summary>
    /// 开始播放奔跑的时候的动画
    /// </summary>
    void playRun()
    {
        anim.SetTrigger("Run");
        anim.SetBool("IsRun", true);   
    }

    /// <summary>
    /// 开始进行左右摆动的时候
    /// </summary>
    void playAttack()
    {
        // Only the trigger is fired, so IsRun keeps its value from the run state.
        anim.SetTrigger("attack");
    }

    /// <summary>
    /// 进行闪烁的效果
    /// </summary>
    void playDie()
    {
        // Only sets the flag. playNone clears it again once the fade has finished and the enemy
        // has switched to none.
        anim.SetBool("IsDie", true);
    }

    /// <summary>
    /// 改变bool值
    /// </summary>
    void playNone()
    {
        anim.SetBool("IsDie", false);
    }
}
