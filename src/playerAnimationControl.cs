/*
 * Player Animator driver. playerStatesControl.changeState writes the previous and next state here
 * and then calls disposeMsg, which routes to one handler per state. Handlers set the IsRun bool,
 * fire triggers or play states by name, and several choose by lastState. Update also switches to
 * JumpDown whenever the player is in jump and moving downward.
 */
using UnityEngine;
//Player角色的动画控制器；
/// <summary>
/// 对象：执行动画的方法,被playerStatesControl直接调用
/// </summary>
public class playerAnimationControl : MonoBehaviour
{
    public static playerAnimationControl intance;
    private Animator anim;//动画
    private Rigidbody2D playerRig;//Player刚体
    /// <summary>
    /// Written by playerStatesControl.changeState before each dispatch; the handlers read it to
    /// decide the transition.
    /// </summary>
    public playerState lastState;//上一个状态
    public playerState nowState;//当前状态

    void Awake()
    {
        intance = this;
    }

    void Start()
    {
        playerRig = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        if(nowState == playerState.jump)
        {
            // Negative vertical velocity marks the falling half of the jump.
            if(playerRig.velocity.y<0)
            {
                anim.Play("JumpDown");
            }
        }
    }

    public void disposeMsg(playerState state)
    {
        switch(state)
        {
            case playerState.idle:
                idle();
                break;
            case playerState.run:
                run();
                break;
            case playerState.jump:
                jump();
                break;
            case playerState.slide:
                slide();
                break;
            case playerState.attack:
                attack();
                break;
            case playerState.die:
                die();
                break;
        }
    }

    /// <summary>
    /// The handler depends on the previous state: leaving run only clears IsRun, leaving jump or
    /// slide also forces Idle, and leaving attack forces Idle without touching IsRun. Coming from
    /// idle or die changes nothing.
    /// </summary>
    void idle()
    {
        if(lastState == playerState.run)
        {
            anim.SetBool("IsRun",false);
        }
        if(lastState == playerState.jump)
        {
            anim.Play("Idle");
            anim.SetBool("IsRun",false);
        }
        if(lastState == playerState.slide)
        {
            anim.SetBool("IsRun",false);
            anim.Play("Idle");
        }
        if(lastState == playerState.attack)
        {
            anim.Play("Idle");
        }
    }
    void run()
    {
        // IsRun is set only when coming from idle; entering run from any other state leaves the
        // Animator as it is.
        if(lastState == playerState.idle)
        {
            anim.SetBool("IsRun",true);
        }
    }
    void jump()
    {
        anim.SetTrigger("IsJumpUp"); 
    }

    void attack()
    {
        anim.SetTrigger("Attack");
    }

    void slide()
    {
        anim.SetTrigger("Slide");
    }

    /// <summary>
    /// Death changes nothing here; the death visuals come from the physics object
    /// playerStatesControl spawns.
    /// </summary>
    void die()
    {

    }
}
