/*
 * Play-scene UI singleton that turns on-screen buttons, and A/D keys for testing, into player
 * input, and runs boss and death screens. Move buttons set flags. FixedUpdate then ramps the
 * public horizontal value toward ±1, which playerStatesControl copies each physics step, and
 * refills the attack cooldown. Jump and attack taps change player state directly. Movement and
 * cooldown stay off until loadPlayer is called. The death coroutines hide the controls, then
 * reveal the death UI, trail length and buttons in stages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// 按钮管理类，包含摇杆UI驱动，以及对移动播放器的运动改变，攻击播放器改变等等方法。
/// </summary>
public class playBtnManager : MonoBehaviour
{
    

    public static playBtnManager intance;
    private Button frontBtn;//前进按钮
    private Button backBtn;//后退按钮
    private Button attackBtn;//攻击按钮
    private Button jumpBtn;//跳跃按钮
    private bool isFrontMove,isBackMove;//前后移动状态
    public float horizontal;//水平数轴数据
    /// <summary>
    /// Counts extra taps during one jump: it is 0 on take-off, so the first mid-air tap requests a
    /// double jump and later taps cancel it.
    /// </summary>
    private int jumpIndex;//跳跃次数来判断是一段跳还是二段跳
    private float attackSpeed;//攻击间隔
    private float coldTimer;//计时器检测
    public float imageSpeed=5;//镜头移动速度

    public bossImageMove chunyeImage;//春夜关boss镜头

    public bossImageMove xuyueImage;//旭月关boss镜头

    public bossImageMove zhiguangImage;//指光镜头对象

    /// <summary>
    /// Cleared by an attack and set again after attackSpeed seconds of cooldown.
    /// </summary>
    private bool attack = true;//触发攻击判断条件
    private bool playerIsCreate;//判断角色是否创建，如果没有创建那么暂时不会移动，且不会碰撞
    public GameObject btnGo;//关闭所有UI对象
    public GameObject dieGo;//由死亡状态触发创建的，用于包含死亡界面。
    public GameObject dieBtn;//死亡界面下的按钮UI等等

    public GameObject playerDie;//如果是该物体碰撞到了，那么角色死亡。用于碰撞检测死亡是否为碰撞该Trigger
    public GameObject triafDie;//如果是该物体碰撞到了，那么角色死亡。用于碰撞检测死亡是否为碰撞该Trigger


    public Text trailLength;//飘带长度文本对象
    GameObject fanHuiBtn;
    GameObject reStartBtn;
    GameObject jieShuBtn;
    public float Horizontal
    {
        get{return horizontal;}
    }

    public GameObject hideBossPlayer;
    public GameObject showBossPlayer;

    void Awake()
    {
        intance = this;
    }
    void Start()
    {
        frontBtn = transform.Find("Btn/frontBtn").GetComponent<Button>();
        backBtn = transform.Find("Btn/backBtn").GetComponent<Button>();
        attackBtn = transform.Find("Btn/attackBtn").GetComponent<Button>();
        jumpBtn = transform.Find("Btn/jumpBtn").GetComponent<Button>();
        fanHuiBtn = transform.Find("dieUI/Btn/FanHui").gameObject;
        reStartBtn = transform.Find("dieUI/Btn/ReStart").gameObject;
        jieShuBtn = transform.Find("dieUI/Btn/JieShu").gameObject;
        addListener();//按钮监听事件加入
    }
    
    //加载角色，获取攻击间隔并标记角色已创建
    public void loadPlayer()
    {
        
        // Copied once here, so the model's 0.5 s interval applies from this call on.
        attackSpeed = playerStatesControl.intance.attackSpeed;
        playerIsCreate = true;
    }

    //按钮监听事件，用于控制按键行为
    void addListener()
    {
        // Move buttons use press and release so that holding keeps the player moving; the rest
        // react to clicks.
        EventTriggerListener.Get(frontBtn.gameObject).onDown = onDownFront;
        EventTriggerListener.Get(frontBtn.gameObject).onUp = onUpFront;

        EventTriggerListener.Get(backBtn.gameObject).onDown = onDownBack;
        EventTriggerListener.Get(backBtn.gameObject).onUp = onUpBack;

        EventTriggerListener.Get(jumpBtn.gameObject).onClick = jumpState;
        EventTriggerListener.Get(attackBtn.gameObject).onClick = attackState;

        EventTriggerListener.Get(fanHuiBtn).onClick = dieBtnFanhui;
        EventTriggerListener.Get(reStartBtn).onClick = dieBtnReStart;
        EventTriggerListener.Get(jieShuBtn).onClick = jieshuBtn;
    }
    void FixedUpdate()
    {
        //更新逻辑，当角色创建时，角色可移动，且角色攻击间隔可加时间。
        if(playerIsCreate)
        {
            playerMove();
            if(attack   ==  false)
            {
                // deltaTime inside FixedUpdate is the fixed step, so a 0.5 s cooldown at 0.02 s
                // takes 25 steps.
                coldTimer+=Time.deltaTime;
                if(coldTimer>=attackSpeed)
                {
                    attack = true;
                    coldTimer = 0;
                }
            }
        }
        //用于PC测试环境，确认前进，后退功能性
        if(Input.GetKeyDown(KeyCode.D))
        {
            isFrontMove = true;
            isBackMove = false;
        }

        if(Input.GetKeyUp(KeyCode.D))
        {
            isFrontMove = false;
            // Releasing drops horizontal straight to 0, with no ramp down.
            horizontal = 0;
        }

        if(Input.GetKeyDown(KeyCode.A))
        {
            isFrontMove = false;
            isBackMove = true;
        }

        if(Input.GetKeyUp(KeyCode.A))
        {
            isBackMove = false;
            horizontal = 0;
        }
    }

    //角色是否在移动
    void playerMove()
    {
        if(isFrontMove)
        {
            // Rises 2 per second, so it reaches 1 in about 0.5 s. Because the check comes before
            // the add, it can overshoot: 0.98 + 0.04 = 1.02, and the next step clamps it to 1.
            if(horizontal<=1)
            {
                horizontal+=Time.deltaTime*2;
            }
            else
            {
                horizontal =1;
            }
        }
        if(isBackMove)
        {
            // Mirrors the forward ramp, overshooting by at most one step below -1 before clamping.
            if(horizontal>=-1)
            {
                horizontal-=Time.deltaTime*2;
            }
            else{
                horizontal=-1;
            }
        }
    }

    //移动播放器对象状态设置
    void onDownFront(GameObject go)
    {
        // Pressing one direction clears the other, so only one ramp runs at a time.
        isFrontMove = true;
        isBackMove = false;
    }
    void onUpFront(GameObject go)
    {
        isFrontMove = false;
        horizontal = 0;
    }

    void onDownBack(GameObject go)
    {
        isFrontMove = false;
        isBackMove = true;
    }
    void onUpBack(GameObject go)
    {
        isBackMove = false;
        horizontal = 0;
    }

    //跳跃判断，如果在落地状态，触发跳跃条件。
    void jumpState(GameObject go)
    {
        // On the ground a tap always starts a fresh jump with the tap count reset.
        if(playerStatesControl.intance.isDown)
        {
            jumpIndex = 0;
            playerStatesControl.intance.changeState(playerState.jump);
            // Handled here; the check below would take the same tap again.
            return;

        }
        else
        {
            //如果点击当下是跳跃状态，检测跳跃次数，如果是检测到按下第二次跳跃触发二段跳条件2.否则取消
            if(playerStatesControl.intance.playerFSM.nowState.stateType == playerState.jump)
            {
                if(jumpIndex == 0)
                {
                    playerStatesControl.intance.doubleJump = true;
                }
                else
                {
                    playerStatesControl.intance.doubleJump = false;
                }

                jumpIndex++;
                return;
            }
            //如果是滑铲状态，触发滑铲跳跃
            if(playerStatesControl.intance.playerFSM.nowState.stateType == playerState.slide)
            {
                // A tap while sliding only flags a slide jump for the slide state to handle.
                playerStatesControl.intance.jumpSlide = true;//滑跳
                return;
            }
        }

        //如果角色没有碰到任何敌对会移动的对象，触摸地面思路与上方一致。判断是一段跳还是二段跳
        if(playerStatesControl.intance.transform.GetComponent<PlayerTriggerEnvent>().playerAlive)
        {
            if(playerStatesControl.intance.playerFSM.nowState.stateType != playerState.jump)
            {
                jumpIndex = 0;
                playerStatesControl.intance.changeState(playerState.jump);
            }
            else
            {
                if(jumpIndex == 0)
                {
                    playerStatesControl.intance.doubleJump = true;
                }
                else
                {
                    playerStatesControl.intance.doubleJump = false;
                }

                jumpIndex++;
            }
        }
    }

    //攻击判断，如果不在攻击时间内，可以攻击，播放攻击状态（未移动时执行动画会卡顿）
    void attackState(GameObject go)
    {
        // Taps during the cooldown are ignored; a successful attack starts the cooldown in
        // FixedUpdate.
        if(attack)
        {
            playerStatesControl.intance.changeState(playerState.attack);
            attack = false;
        }
    }
    
    //是否为boss镜头，赋值environment对象是为了回放镜头使用。根据游戏场景播放对应boss的镜头幕
    public void showBossImage(envStatesControl bossEnv)
    {
        // A scene type without a case shows no boss camera.
        switch (gameManager.intance.NowSceneType)
        {
            case sceneType.sun:
                show(zhiguangImage,bossEnv);
                break;
            case sceneType.moon:
                show(xuyueImage,bossEnv);
                break;
            case sceneType.night:
                show(chunyeImage,bossEnv);
                break;
        }
    }
    void show(bossImageMove image,envStatesControl bossEnv)
    {
        // The environment is passed along so the camera object can come back to it.
        image.startMove = true;
        image.bossEnv = bossEnv;
    }

    void dieBtnFanhui(GameObject go)
    {
        SceneManager.LoadScene(1);
    }
    void dieBtnReStart(GameObject go)
    {
        // Restart loads build index 2 asynchronously; the other buttons load indices 1 and 4
        // synchronously.
        SceneManager.LoadSceneAsync(2);
    }
    void jieshuBtn(GameObject go)
    {
        SceneManager.LoadScene(4);
    }


    public void onPlayerDie()//如果碰撞到bossEnv那么创建死亡界面
    {
        StartCoroutine(loadPlayerDie());
    }

    //创建死亡界面
    IEnumerator loadPlayerDie()
    {
        // Controls go first; 0.5 s later the death UI and length appear, and the buttons follow 2
        // s after that, about 2.5 s in total.
        btnGo.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        dieGo.SetActive(true);
        playerDie.SetActive(true);
        // "f1" rounds to one decimal place, so 12.36 shows as 12.4.
        string leng = playerStatesControl.intance.trailLength.ToString("f1");
        trailLength.text = "你飘带的长度为 "+leng+" 米";

        trailLength.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        dieBtn.SetActive(true);
    }

    public void onTrailDie()//碰撞到trailInterrupt与上面的代码扭转
    {
        StartCoroutine(loadPlayerDieOnTrail());
    }
    /// <summary>
    /// Same timing as loadPlayerDie, but it activates triafDie and uses English text.
    /// </summary>
    IEnumerator loadPlayerDieOnTrail()
    {
        btnGo.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        dieGo.SetActive(true);
        triafDie.SetActive(true);
        string leng = playerStatesControl.intance.trailLength.ToString("f1");
        trailLength.text = "Your scarf length is "+leng+" meters";

        trailLength.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        dieBtn.SetActive(true);
    }
    


    public void playerHideBoss()
    {
        // The two boss-player objects are switched so that exactly one is shown.
        showBossPlayer.SetActive(false);
        hideBossPlayer.SetActive(true);
    }

    public void playerShowBoss()
    {
        showBossPlayer.SetActive(true);
        hideBossPlayer.SetActive(false);
    }

    public void hideAllPlayerBoss()
    {
        // Turns both off, as the death state does.
        showBossPlayer.SetActive(false);
        hideBossPlayer.SetActive(false);
    }
}
