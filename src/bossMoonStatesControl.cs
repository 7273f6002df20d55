/*
 * Drives the moon boss through a four-state machine (first, second, three, die). Its state objects
 * read their tuning through the read-only properties here, which forward to a private
 * bossMoonModel. Awake publishes the static instance and registers the states. Start enters the
 * first state and caches the child objects. Update ticks the current state every frame except
 * while the player is dead. Each player bullet costs 4 HP per trigger hit. reSet restores the
 * cached starting HP and returns everything to the first state, then destroys the boss.
 */
using UnityEngine;

public class bossMoonStatesControl : MonoBehaviour {

    public static bossMoonStatesControl intance;
    private bossMoonModel moonModel = new bossMoonModel();

    public float firstMoveSpeed
    {
        get
        {
            return moonModel.moveSpeedFirst;
        }
    }

    public float firstAttackSpeed
    {
        get
        {
            return moonModel.attackSpeed;
        }
    }

    public float zidanSpeed
    {
        get
        {
            return moonModel.zidanSpeed;
        }
    }

    public float SecondMoveSpeed
    {
        get
        {
            return moonModel.moveSpeedSecond;
        }
    }

    public float SecondTime
    {
        get
        {
            return moonModel.timeSecond;
        }
    }

    public float ThreeMoveSpeed
    {
        get
        {
            return moonModel.moveSpeedThree;
        }
    }

    private FSMControl<bossMoonState> bossMoonFSM;
    public envStatesControl parentEnv;

    public float HP
    {
        get
        {
            return moonModel.hp;
        }

        set
        {
            moonModel.hp = value;
        }
    }

    private GameObject TraiGo;
    private GameObject jiGuangGo;

    private SpriteRenderer render;


    /// <summary>
    /// Starting HP, copied from the model in Start so reSet can restore it; the HP property is the
    /// live value.
    /// </summary>
    private float hp;

    private void Awake()
    {
        intance = this;
        // Awake runs before Start, so the machine and its states exist before Start calls
        // changeState on them.
        if (bossMoonFSM == null)
        {
            bossMoonFSM = new FSMControl<bossMoonState>();
        }
        addStates();
    }

    void Start () {
        // Goes straight to the machine instead of through changeStates, so
        // bossmoonMove.intance.nowState is not updated here.
        bossMoonFSM.changeState(bossMoonState.first);
        TraiGo = transform.Find("Trai").gameObject;
        jiGuangGo = transform.Find("jiguang").gameObject;
        render = GetComponent<SpriteRenderer>();

        hp = HP;
        // The search starts from the parent and goes upward, so the boss must have a parent;
        // without one this line throws.
        parentEnv = transform.parent.GetComponentInParent<envStatesControl>();
    }

    private void addStates()
    {
        bossMoonFirst first = new bossMoonFirst ();
        bossMoonFSM.addState(bossMoonState.first, first);

        bossMoonSecond second = new bossMoonSecond();
        bossMoonFSM.addState(bossMoonState.second, second);

        bossMoonThree three = new bossMoonThree();
        bossMoonFSM.addState(bossMoonState.three, three);

        bossMoonDie die = new bossMoonDie();
        bossMoonFSM.addState(bossMoonState.die, die);
    }

    public void changeStates(bossMoonState state)
    {
        // Keeps bossmoonMove's nowState in step with the machine after the switch.
        bossMoonFSM.changeState(state);
        bossmoonMove.intance.nowState = state;
    }

    void Update () {
        if (!playerStatesControl.intance.playerIsDie)
        {
            bossMoonFSM.nowState.state.Update();
        }
    }

    public void showTrai()
    {
        TraiGo.SetActive(true);
    }

    public void hideTrai()
    {
        TraiGo.SetActive(false);
    }

    public void showJiGuang()
    {
        jiGuangGo.SetActive(true);
    }

    public void hideJiGuang()
    {
        jiGuangGo.SetActive(false);
    }

    public SpriteRenderer getRender()
    {
        return render;
    }

    public void takeDamage(float damage)
    {
        HP -= damage;
    }

    public void reSet()
    {
        HP = hp;
        gameObject.SetActive(false);
        transform.localPosition = Vector3.zero;
        bossMoonFSM.changeState(bossMoonState.first);
        bossmoonMove.intance.nowState = bossMoonState.first;
        destroy();
        //毁灭
    }

    private void destroy()
    {
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "playerZidan")
        {
            takeDamage(4f);
        }
    }
}
