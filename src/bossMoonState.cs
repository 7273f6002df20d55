using UnityEngine;

/// <summary>
/// 月亮boss死亡阶段
/// </summary>
public class bossMoonDie:IState
{
    public bossMoonDie()
    {

    }

    /// <summary>
    /// Alpha starts fully opaque and drops 0.01 per frame, so the fade lasts about 100 frames
    /// whatever the frame rate.
    /// </summary>
    float colorIndex = 1f;

    public void Start()
    {
        playBtnManager.intance.hideAllPlayerBoss();
        bossMoonStatesControl.intance.parentEnv.showBossEnd();
    }

    public void Update()
    {
        colorIndex -= 0.01f;
        bossMoonStatesControl.intance.getRender().color = new Color(1, 1, 1, colorIndex);
        if(colorIndex <= 0)
        {
            // Deactivating the boss makes the check below pass in the same frame, so reSet runs
            // right after the fade ends.
            bossMoonStatesControl.intance.gameObject.SetActive(false);
        }
        if (!bossMoonStatesControl.intance.gameObject.activeInHierarchy)
        {
            bossMoonStatesControl.intance.reSet();
        }
    }

    public void Exit()
    {
    }
}

/// <summary>
/// 月亮boss第一阶段
/// </summary>
public class bossMoonFirst : IState
{
    public bossMoonFirst()
    {
        
    }

    /// <summary>
    /// 当前的HP
    /// </summary>
    float HP;

    /// <summary>
    /// 攻击间隔
    /// </summary>
    float attackSpeed;

    /// <summary>
    /// 时间
    /// </summary>
    float timer;

    /// <summary>
    /// 初始化值
    /// </summary>
    public void Start()
    {
        // HP is captured at phase start; the comparison below measures damage taken since this
        // phase began.
        HP = bossMoonStatesControl.intance.HP;
        attackSpeed = bossMoonStatesControl.intance.firstAttackSpeed;
    }

    public void Update()
    {
        timer += Time.deltaTime;
        if (timer >= attackSpeed)
        {
            popZidan();
            timer = 0;
        }
        // After 10 damage in this phase the moon switches to phase two; phase two times out back
        // to phase one, which recaptures HP.
        if (HP - bossMoonStatesControl.intance.HP >= 10)
        {
            bossMoonStatesControl.intance.changeStates(bossMoonState.second);
        }
        // This check comes second, so at 30 HP or below phase three wins even when the phase-two
        // condition also held.
        if (bossMoonStatesControl.intance.HP <= 30)
        {
            bossMoonStatesControl.intance.changeStates(bossMoonState.three);
        }
    }

    /// <summary>
    /// 弹出子弹
    /// </summary>
    private void popZidan()
    {
        // Shots come from the pool by tag and start at the boss position each time.
        var zid = ObjectPool.intance.getObjByTag("bossMoonZidan");
        zid.transform.position = bossMoonStatesControl.intance.transform.position;
        zid.SetActive(true);
    }

    /// <summary>
    /// 退出的时候
    /// </summary>
    public void Exit()
    {
        // The moon snaps back to its parent's origin so the next phase starts from a known place.
        bossMoonStatesControl.intance.transform.localPosition = Vector3.zero;
        timer = 0;
    }
}

/// <summary>
/// boss月亮第二阶段
/// </summary>
public class bossMoonSecond : IState
{
    public bossMoonSecond()
    {

    }

    /// <summary>
    /// 时间
    /// </summary>
    float timer,time;

    /// <summary>
    /// 用一起给该状态
    /// </summary>
    public void Start()
    {
        // Phase two shrinks the moon to scale 2; Exit restores scale 4.
        bossMoonStatesControl.intance.transform.localScale = new Vector3(2,2,0);
        bossMoonStatesControl.intance.showTrai();
        timer = bossMoonStatesControl.intance.SecondTime;
    }

    /// <summary>
    /// 在第二阶段的时候
    /// </summary>
    public void Update()
    {
        time += Time.deltaTime;
        // time counts up to SecondTime and is cleared in Exit, so every visit lasts the full
        // time.
        if (time >= timer)
        {
            bossMoonStatesControl.intance.changeStates(bossMoonState.first);
        }
    }

    /// <summary>
    /// 第二阶段退出的时候
    /// </summary>
    public void Exit()
    {
        bossMoonStatesControl.intance.transform.localScale = new Vector3(4, 4, 0);
        bossMoonStatesControl.intance.hideTrai();
        bossMoonStatesControl.intance.transform.localPosition = Vector3.zero;
        time = 0;
    }
}

/// <summary>
/// 第三阶段
/// </summary>
public class bossMoonThree : IState
{
    public bossMoonThree()
    {

    }

    /// <summary>
    /// 用一起给该状态
    /// </summary>
    public void Start()
    {
        bossMoonStatesControl.intance.showJiGuang();
    }

    /// <summary>
    /// 状态的更新
    /// </summary>
    public void Update()
    {
        // At 0 HP or below the boss dies.
        if(bossMoonStatesControl.intance.HP <= 0)
        {
            bossMoonStatesControl.intance.changeStates(bossMoonState.die);
        }
    }

    public void Exit()
    {
        bossMoonStatesControl.intance.hideJiGuang();
    }
}
