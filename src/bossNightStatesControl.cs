/*
 * Runs the night boss's four-state machine and owns its health, which the state objects poll to
 * decide when to change phase. Awake registers the states, Start enters the first one, and Update
 * ticks it except while the player is dead. changeState also tells bossNightMove which phase to
 * animate. reSet restores the starting HP before destroying the boss.
 */
using UnityEngine;

public class bossNightStatesControl : MonoBehaviour {

    public static bossNightStatesControl intance;
    private bossNightModel nightModel = new bossNightModel();
    private FSMControl<bossNightState> bossNightFSM;
    public envStatesControl parentEnv;
    
    /// <summary>
    /// Starting HP cached in Start for reSet; HP is the live value.
    /// </summary>
    public float hp;
    public float HP
    {
        get
        {
            return nightModel.hp;
        }

        set
        {
            nightModel.hp = value;
        }
    }

    public float firstAttackSpeed
    {
        get
        {
            return nightModel.firstAttackSpeed;
        }
    }

    public float secondMoveSpeed
    {
        get
        {
            return nightModel.secondMoveSpeed;
        }
    }
    
    private void Awake()
    {
        // Only the first instance to wake claims the static reference.
        if (intance == null)
        {
            intance = this;
        }

        if (bossNightFSM == null)
        {
            bossNightFSM = new FSMControl<bossNightState>();
        }

        addStates();
    }
   
    private void addStates()
    {
        firstNight first = new firstNight();
        bossNightFSM.addState(bossNightState.first, first);

        secondNight second = new secondNight();
        bossNightFSM.addState(bossNightState.second, second);

        threeNight three = new threeNight();
        bossNightFSM.addState(bossNightState.three, three);

        dieNight die = new dieNight();
        bossNightFSM.addState(bossNightState.die, die);
    }
    
	void Start () {
        bossNightFSM.changeState(bossNightState.first);
        hp = HP;
        parentEnv = transform.parent.GetComponentInParent<envStatesControl>();
	}
	
	void Update () {
        if (!playerStatesControl.intance.playerIsDie)
        {
            bossNightFSM.nowState.state.Update();
        }
	}

    public void changeState(bossNightState state)
    {
        bossNightFSM.changeState(state);
        // Reads the type back from the machine, so the mover follows whatever state actually
        // became current.
        bossNightMove.intance.nowState=bossNightFSM.nowState.stateType;
    }

    public void takeDamage(float damage)
    {
        HP -= damage;
    }

    public void reSet()
    {
        HP = hp;
        gameObject.SetActive(false);
        // Goes through changeState, so the mover is also reset to the first phase before the
        // object is destroyed.
        changeState(bossNightState.first);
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
