/*
 * Owns the sun boss's health and four-state machine, and keeps them in step with moveBOSS, which
 * changes its motion on every phase switch. Awake creates the model and registers the states.
 * Start enters the first phase and caches the child objects and the starting HP. Update ticks the
 * current state unless the player is dead. Phase data is served through getDate, indexed within
 * the array of the current state.
 */
using UnityEngine;

public class bossSunStatesControl : MonoBehaviour {

    public static bossSunStatesControl intance;
    public envStatesControl parentEnv;

    private bossSunModel model;

    private FSMControl<bossSunState> bossSunFSM = new FSMControl<bossSunState>();
    private Vector3 selfTrans;
    private GameObject secondObj;
    private GameObject threeObj;

    private float hp;
    public float HP
    {
        get
        {
            return model.hp;
        }

        set
        {
            model.hp = value;
        }
    }

    private void Awake()
    {
        intance = this;
        model = new bossSunModel();
        addStates();
    }

    void Start () {
        setFirstState();
        // Home position: every changeState snaps the boss back here before switching.
        selfTrans = transform.position;
        secondObj = transform.Find("sencondGuang").gameObject;
        threeObj = transform.Find("JiGuang").gameObject;
        hp = HP;
        parentEnv = transform.parent.GetComponentInParent<envStatesControl>();
    }

    private void addStates()
    {
        bossSunFrist bossSunFrist = new bossSunFrist();
        bossSunFSM.addState(bossSunState.first, bossSunFrist);

        bossSunSecond bossSunSecond = new bossSunSecond();
        bossSunFSM.addState(bossSunState.second, bossSunSecond);

        bossSunThree bossSunThree = new bossSunThree();
        bossSunFSM.addState(bossSunState.three, bossSunThree);

        bossSunDie bossSunDie = new bossSunDie();
        bossSunFSM.addState(bossSunState.die, bossSunDie);
    }

    //设置第一个游戏状态
    private void setFirstState()
    {
        // Sets nowState and calls Start by hand rather than using changeState. The state is
        // assigned first because bossSunFrist.Start and moveBOSS both call getDate, which looks up
        // nowState.
        bossSunFSM.nowState = new State<bossSunState>(bossSunState.first, bossSunFSM.stateDict[bossSunState.first]);
        bossSunFSM.nowState.state.Start();
        moveBOSS.intance.despossStates(bossSunState.first);
    }

    void Update () {
        if (!playerStatesControl.intance.playerIsDie)
        {
            bossSunFSM.nowState.state.Update();
        }
    }

    public void changeState(bossSunState state)
    {
        transform.position = selfTrans;
        bossSunFSM.changeState(state);
        moveBOSS.intance.despossStates(state);
    }

    public void takeDamage(int attack)
    {
        HP -= attack;
        AudioControl.intance.playOneShout(audioType.enemyDie);
    }

    public void reSet()
    {
        // Tells the environment the boss has ended, then resets the machine and HP before the
        // object is destroyed.
        parentEnv.showBossEnd();

        gameObject.SetActive(false);
        bossSunFSM.changeState(bossSunState.first);
        HP = hp;
        Destroy(gameObject);
    }

    public void useSecondState()
    {
        secondObj.SetActive(true);
    }

    public void stopSecondState()
    {
        secondObj.SetActive(false);
    }


    public void useThreeState()
    {
        threeObj.SetActive(true);
    }

    public void stopThreeState()
    {
        threeObj.SetActive(false);
    }
    
    public float getDate(int index)
    {

        // In the die state the model returns null, so getDate must not be called there.
        return model.getDate(bossSunFSM.nowState.stateType)[index];
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag== "playerZidan")
        {
            print(110);
            takeDamage(4);
        }
    }
}
