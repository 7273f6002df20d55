/*
 * Runs the eye enemy's state machine. Awake creates an eyeModel and registers one IState per
 * enemyState. Start makes idle current and starts it. Update runs the current state's Update each
 * frame, unless the player is dead, and copies its type into nowState. changeState is the single
 * entry point used by the child triggers and by the states themselves; it switches the FSM and
 * then tells enemyEyeAnim to update the animator.
 */
using UnityEngine;

/// <summary>
/// 眼球怪的状态
/// </summary>
public class enemyEyeStateControl : MonoBehaviour {

    /// <summary>
    /// 动画组件
    /// </summary>
    Animator anim;

    /// <summary>
    /// 眼球怪的动画
    /// </summary>
    enemyEyeAnim eyeAnim;

    /// <summary>
    /// 眼球怪的状态控制类
    /// </summary>
    FSMControl<enemyState> enemyEyeFSM = new FSMControl<enemyState>();

    /// <summary>
    /// 获得组件
    /// </summary>
    Transform playerTrans,selfTrans;

    /// <summary>
    /// 眼球怪的数据
    /// </summary>
    public eyeModel model;

    /// <summary>
    /// 当前距离
    /// </summary>
    public float distance;

    /// <summary>
    /// 状态
    /// </summary>
    public enemyState nowState;

    private void Awake()
    {
        model = new eyeModel();
        addStates();
    }

    void addStates()
    {
        eyeNone none = new eyeNone(this);
        enemyEyeFSM.addState(enemyState.none, none);
        eyeIdle idle = new eyeIdle(this);
        enemyEyeFSM.addState(enemyState.idle, idle);
        eyeRun run = new eyeRun(this);
        enemyEyeFSM.addState(enemyState.run, run);
        eyeAttack attack = new eyeAttack(this);
        enemyEyeFSM.addState(enemyState.attack, attack);
        eyeDie die = new eyeDie(this);
        enemyEyeFSM.addState(enemyState.die, die);
    }
    // Use this for initialization
    void Start () {
        enemyEyeFSM.lastState = null;
        // The first state is set directly rather than through changeState, so no Exit is called
        // and no animation message is sent for it.
        enemyEyeFSM.nowState = new State<enemyState>(enemyState.idle, enemyEyeFSM.stateDict[enemyState.idle]);
        enemyEyeFSM.nowState.state.Start();//进行idle状态的初始化
        anim = this.GetComponent<Animator>();//进行anim组件的赋值
        // anim must be assigned before this line, because the enemyEyeAnim constructor reads it
        // through getEyeAnim.
        eyeAnim = new enemyEyeAnim(this);//进行对动画状态类的赋值
        // playerStatesControl.intance must already exist when this Start runs.
        playerTrans = playerStatesControl.intance.transform;//获得playerTransform组件
        selfTrans = this.transform;//获得自身的Transform组件
    }
	
	// Update is called once per frame
	void Update () {
        if (playerStatesControl.intance.playerIsDie)
        {
            return;
        }
        enemyEyeFSM.nowState.state.Update();
        nowState = enemyEyeFSM.nowState.stateType;
    }

    /// <summary>
    /// 当状态发生改变的时候
    /// </summary>
    public void changeState(enemyState state)
    {
        enemyEyeFSM.changeState(state);
        eyeAnim.disposeMsg(state);
    }

    /// <summary>
    /// 获得动画组件
    /// </summary>
    /// <returns></returns>
    public Animator getEyeAnim()
    {
        return anim;
    }

    public float getDistance()
    {
        // Planar distance that ignores z; e.g. positions (0,0) and (3,4) give 5.
        return Vector2.Distance(selfTrans.position, playerTrans.position);
    }

    /// <summary>
    /// 获得到Trans组件
    /// </summary>
    /// <returns></returns>
    public Transform getPlayerTrans()
    {
        return playerTrans;
    }

    public Transform getSelfTrans()
    {
        return selfTrans;
    }
}
