/*
 * The eye enemy's state classes. enemyEyeStateControl creates each one once and drives it through
 * Start, Update and Exit. none re-enables the three child triggers and then moves to idle. idle
 * restores full opacity. run chases the player at the model speed. attack sways one unit back and
 * forth on a timer. die hides the triggers, fades the sprite and then switches to none. Between
 * those, the child triggers move the enemy among idle, run and attack as the player approaches and
 * leaves.
 */
using UnityEngine;

/// <summary>
/// 眼球怪的攻击状态
/// </summary>
public class eyeAttack : IState
{
    /// <summary>
    /// 获取主角和自身的Transform组件
    /// </summary>
    Transform playerTrans, selfTrans;

    /// <summary>
    /// 时间
    /// </summary>
    float attackTimer;

    /// <summary>
    /// 时间
    /// </summary>
    float time;

    /// <summary>
    /// 状态控制类
    /// </summary>
    enemyEyeStateControl control;

    /// <summary>
    /// 用来表示想后走的动作
    /// </summary>
    int backIndex, frontIndex;

    public eyeAttack(enemyEyeStateControl control)
    {
        this.control = control;
    }

    public void Start()
    {
        // The transforms are cached on the first Start only and are reused on later visits.
        if(playerTrans == null)
        {
            playerTrans = control.getPlayerTrans();
        }
        if(selfTrans == null)
        {
            selfTrans = control.getSelfTrans();
        }
        attackTimer = control.model.attackTimer;
    }

    public void Update()
    {
        time += Time.deltaTime;
        // With the model's attackTimer of 1, the step back happens at 0.25 s and the step forward
        // at 1 s, then the cycle restarts.
        if(time >= (attackTimer / 4))
        {
            // backIndex and frontIndex ensure that each step happens once per cycle.
            if (backIndex == 0)
            {
                getBack();
                backIndex++;
                frontIndex = 0;
            }
        }
        if(time >= attackTimer)
        {
            if (frontIndex == 0)
            {
                getFront();
                frontIndex++;
                backIndex = 0;
                // Re-sends attack through the controller, which fires the attack animation trigger
                // again for the next swing.
                control.changeState(enemyState.attack);
                time = 0;
            }
        }
    }

    /// <summary>
    /// 用来表示向后走一定的距离，用来进行摆动的动作
    /// </summary>
    void getBack()
    {
        // Moves one world unit on x, whichever way the enemy faces.
        selfTrans.position += Vector3.left;
    }

    /// <summary>
    /// 用来表示向前走一定的距离，用来进行攻击动作
    /// </summary>
    void getFront()
    {
        selfTrans.position += Vector3.right;
    }

    public void Exit()
    {
    }
}

/// <summary>
/// 眼球怪的死亡状态
/// </summary>
public class eyeDie:IState
{
    enemyEyeStateControl control;
    public eyeDie(enemyEyeStateControl control)
    {
        this.control = control;
    }

    /// <summary>
    /// Counts down from 1 at twice real time, so the fade lasts about 0.5 s.
    /// </summary>
    float timer = 1.0f;
    public void Start()
    {
        AudioControl.intance.playOneShout(audioType.enemyDie);
        // All three child trigger objects are hidden for the duration of the fade.
        control.transform.Find("runTrigger").gameObject.SetActive(false);//移除警戒范围
        control.transform.Find("attackTrigger").gameObject.SetActive(false);//移除攻击范围
        control.transform.Find("dieTrigger").gameObject.SetActive(false);//移除伤害范围
    }

    public void Update()
    {
        timer -= Time.deltaTime*2;
        // Alpha follows timer down to 0.
        control.GetComponent<SpriteRenderer>().color = new Color(255,255,255,timer);
        if(timer <= 0)
        {
            control.changeState(enemyState.none);
        }
    }

    public void Exit()
    {
        // Resets the countdown for the next death and deactivates the enemy object.
        timer = 1.0f;
        control.gameObject.SetActive(false);
    }
}

/// <summary>
/// 眼球怪的闲置状态
/// </summary>
public class eyeIdle:IState
{
    enemyEyeStateControl control;
    public eyeIdle(enemyEyeStateControl control)
    {
        this.control = control;
    }

    public void Start()
    {
        control.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
    }

    public void Update()
    {
    }

    public void Exit()
    {
    }
}

/// <summary>
/// 眼球怪启动时候的状态
/// </summary>
public class eyeNone:IState
{
    enemyEyeStateControl control;

    public eyeNone(enemyEyeStateControl control)
    {
        this.control = control;
    }

    /// <summary>
    /// 设置全部具体范围，让其进入idle状态
    /// </summary>
    public void Start()
    {
        // Undoes what eyeDie.Start hid.
        control.transform.Find("runTrigger").gameObject.SetActive(true);
        control.transform.Find("attackTrigger").gameObject.SetActive(true);
        control.transform.Find("dieTrigger").gameObject.SetActive(true);
    }

    /// <summary>
    /// 当存活的时候进入idle状态
    /// </summary>
    public void Update()
    {
        if (control.gameObject.activeInHierarchy)
        {
            // The switch to idle happens on the first update in this state.
            control.changeState(enemyState.idle);
        }
    }

    public void Exit()
    {
    }

}
/// <summary>
/// 眼球怪的奔跑状态
/// </summary>
public class eyeRun : IState
{
    /// <summary>
    /// 获取主角和自身的Transform组件
    /// </summary>
    Transform playerTrans, selfTrans;

    /// <summary>
    /// 状态获得奔跑速度
    /// </summary>
    float runSpeed;

    /// <summary>
    /// 状态控制类
    /// </summary>
    enemyEyeStateControl control;
    public eyeRun(enemyEyeStateControl control)
    {
        this.control = control;
    }

    public void Start()
    {
        // Cached once, on the first run; later visits reuse them.
        if(playerTrans == null)
        {
            playerTrans = control.getPlayerTrans();
        }
        if(selfTrans == null)
        {
            selfTrans = control.getSelfTrans();
        }
        runSpeed = control.model.runSpeed;
    }

    public void Update()
    {
        // The Vector2 result is assigned to a Vector3 position, so z becomes 0 while the enemy
        // chases.
        selfTrans.position = Vector2.MoveTowards(selfTrans.position,playerTrans.position,runSpeed * Time.deltaTime);
        if (playerTrans.position.x - selfTrans.position.x > 0)
        {
            // Changes facing by the sign of the x difference: no turn, or 180 around y.
            selfTrans.rotation = Quaternion.identity;
        }
        else
        {
            selfTrans.rotation = new Quaternion(0, 180, 0, 0);
        }
    }

    public void Exit()
    {
    }
}
