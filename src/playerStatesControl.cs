/*
 * Player controller singleton that owns the state machine and the sensing it depends on. Awake
 * registers one instance of each of the six states. Start enters idle directly and styles the
 * trail for the current mode. Each physics step, until death, it copies the horizontal input,
 * casts three short rays, ticks the current state and reads the trail length. States and UI switch
 * state through changeState, which updates the animator before the machine, so the animator always
 * sees the outgoing state as lastState.
 */
using UnityEngine;

/// <summary>
/// player状态管理基类，包含管理状态机
/// </summary>
public class playerStatesControl : MonoBehaviour
{
    public static playerStatesControl intance;//单例
    /// <summary>
    /// Built at field initialisation so that addStates in Awake has a machine to fill.
    /// </summary>
    public FSMControl<playerState> playerFSM = new FSMControl<playerState>();//角色状态机，控制角色状态
    public bool isDown;//是否下部撞到地面
    public bool isRight;//是否右侧碰到场景
    public bool isLeft;//是否左侧碰到场景引擎
    public Transform down;//下部碰撞射线终点
    public Transform left;//左部碰撞射线终点
    public Transform right;//右部碰撞射线终点

    RaycastHit2D hitDown;
    RaycastHit2D hitLeft;
    RaycastHit2D hitRight;

    public GameObject phyPlayerDie;

    private Rigidbody2D playerRig;//player刚体
    private playerModel playerMd = new playerModel();//player的实体类
    public float moveSpeed//状态机运动速度，跳跃速度，攻击速度，水平移动方向数据
    {
        get{return playerMd.moveSpeed;}
    }
    public float jumpSpeed
    {
        get{return playerMd.jumpSpeed;}
    }
    public float attackSpeed
    {
       get{return playerMd.attackSpeed;}
    }

    public float Horizontal
    {
        get{return horizontalDate;}
    }

    public Trai trailPlayer;
    public float trailLength;
    private Transform sportLightTrans;//用于切换关卡的射线父物体
    private Transform rayTrans;//射线检测
    private Transform traiTrans;//飘带对象
    private Transform jumpTrans;//用于驱动飘带在该物体下运动
    private Transform runTrans;//用于驱动飘带在该物体下运动
    private Transform idleTrans;//用于驱动飘带在该物体下运动
    private float horizontalDate;//水平数值
    public bool doubleJump;//判断是否为二段跳
    public bool jumpSlide;//判断起跳是否为滑跳
    public bool playerIsDie;//判断角色是否死亡
    void Awake()
    {
        intance = this;
        // Registering in Awake fills the dictionary before Start looks up idle in it.
        addStates();//添加状态机枚举
    }

    void Start()
    {
        getTransReset();
        getTransTuowei();
        playerRig = GetComponent<Rigidbody2D>();
        playerFSM.lastState = null;
        // Sets the state directly instead of using changeState, so no Exit runs, lastState stays
        // null and the animator is not notified.
        playerFSM.nowState = new State<playerState>(playerState.idle ,playerFSM.stateDict[playerState.idle]);//初始化状态机的状态
        playerFSM.nowState.state.Start();
        changeTrail();
    }
    //获取拖尾父物体
    void getTransTuowei()
    {
        jumpTrans = transform.Find("jumpTrans");
        runTrans = transform.Find("runTrans");
        traiTrans = transform.Find("Trai");
        idleTrans = transform.Find("idleTrans");
    }
    //获取聚光灯与射线物体
    void getTransReset()
    {
        sportLightTrans = transform.Find("Spotlight");
        rayTrans = transform.Find("rayText");
    }

     //添加状态机方法，首先创建实例再添加状态机中
    void addStates()
    {
        IdleState idle = new IdleState();
        playerFSM.addState(playerState.idle,idle);
        RunState run = new RunState();
        playerFSM.addState(playerState.run,run);
        JumpState jump = new JumpState();
        playerFSM.addState(playerState.jump,jump);
        AttackState attack = new AttackState();
        playerFSM.addState(playerState.attack,attack);
        SlideState slide =  new SlideState();
        playerFSM.addState(playerState.slide,slide);
        DieState die = new DieState();
        playerFSM.addState(playerState.die,die);
    }

    //通过匹配游戏类型来执行对应的飘带生成
    void changeTrail()
    {
        // A mode without a case leaves the trail as it is.
        switch (gameManager.intance.GameType)
        {
            case gameType.story:
                story();
                break;
            case gameType.noEnd:
                noEnd();
                break;
        }
    }

    //如果为故事模式，通关传入关卡场景来设置飘带状态
    void story()
    {
        switch (gameManager.intance.NowSceneType)
        {
            case sceneType.sun:
                trailPlayer.changeSun();
                break;
            case sceneType.moon:
                trailPlayer.changeMoon();
                break;
            case sceneType.night:
                trailPlayer.changeNight();
                break;
        }
    }

    //如果为无尽模式，则传入两个随机的下标来设置飘带状态
    void noEnd()
    {
        // Endless mode passes the two indices that gameManager holds.
        trailPlayer.setTrail(gameManager.intance.firstTrail,gameManager.intance.secondTrail);
    }
    void FixedUpdate()
    {
        // DieState sets playerIsDie, after which nothing here runs, so the machine stays in die
        // and input is ignored.
        if(!playerIsDie)
        {
            horizontalDate = playBtnManager.intance.Horizontal;//获得水平数值
            // Rays run before the state tick so that states read this step's isDown, isLeft and
            // isRight.
            phyRay();//射线检测
            playerFSM.onUpdate();//过渡状态机
            trailLength = trailPlayer.trailength;//实时飘带长度
        }
    }

    //射线检测
    void phyRay()
    {
         // Each ray is only 0.01 units long on the EnvScene layer, so only nearly touching
         // geometry counts.
         hitDown = Physics2D.Raycast(down.position,Vector2.down,0.01f,LayerMask.GetMask("EnvScene"));
         hitLeft = Physics2D.Raycast(left.position,Vector2.left,0.01f,LayerMask.GetMask("EnvScene"));
         hitRight = Physics2D.Raycast(right.position,Vector2.right,0.01f,LayerMask.GetMask("EnvScene"));
        //射线检测是否碰到对应的方向，改变值
         if(hitDown.collider!=null && hitDown.collider.tag =="Ground")
         {
             isDown = true;
         }
         else
         {
             isDown = false;
         }
         if(hitLeft.collider!=null && hitLeft.collider.tag =="Ground")
         {
             isLeft = true;
         }
         else{
             isLeft = false;
         }
         if(hitRight.collider!=null && hitRight.collider.tag =="Ground")
         {
             isRight = true;
         }
         else
         {
             isRight = false;
         }
    }

    //改变状态，改变状态机状态用于行为控制，改变动画控制状态用于动画播放
    public void changeState(playerState state)
    {
        // This must run before playerFSM.changeState, while nowState is still the outgoing state.
        playerAnimationControl.intance.lastState = playerFSM.nowState.stateType;
        playerAnimationControl.intance.nowState = state;
        playerAnimationControl.intance.disposeMsg(state);
        playerFSM.changeState(state);
    }

    //获取角色刚体
    public Rigidbody2D getPlayerRig()
    {
        return playerRig;
    }

    //返回两个射线Transform对象
    public Transform getSportLight()
    {
        return sportLightTrans;
    }

    public Transform getRay()
    {
        return rayTrans;
    }

    //返回飘带及三个飘带父对象的Transform
    public Transform getTraiTrans()
    {
        return traiTrans;
    }

    public Transform getIdleTrans()
    {
        return idleTrans;
    }

    public Transform getRuntrans()
    {
        return runTrans;
    }

    public Transform getJumptrans()
    {
        return jumpTrans;
    }

    public void createPhyDie()
    {
        // The death object is created as a child of the player.
        Instantiate(phyPlayerDie,transform);
    }

    //角色死亡
    public void playerDie()
    {
        // With the collider disabled and the body kinematic, the player neither collides nor
        // responds to forces or gravity.
        GetComponent<BoxCollider2D>().enabled =false;//不允许碰撞
        playerRig.isKinematic = true;//刚体走力学那边，变成非受力作用
    }


}
