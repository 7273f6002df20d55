/*
 * Moves the night boss according to nowState, which bossNightStatesControl.changeState sets after
 * each phase switch. In the second phase it shuttles between two waypoints. In the third phase it
 * teleports to one of five waypoints every few seconds. The first and die phases do not move it.
 */
using UnityEngine;

public class bossNightMove : MonoBehaviour {

    public static bossNightMove intance;
    public bossNightState nowState;
    
    private SpriteRenderer render;
    private Vector3[] secondTrans = new Vector3[2];
    private Vector3[] threeTrans = new Vector3[5];
    public bool getStart = false;
    public bool getSecond = false;

    private bool isShow = false;
    private float timer = 0;

	private void Awake()
	{
        intance = this;
	}

	void Start () {
        // Copied as world positions because the waypoints are children and would otherwise move
        // along with the boss.
        secondTrans[0] = transform.Find("secondState/ponit01").position;
        secondTrans[1] = transform.Find("secondState/ponit02").position;
        for (int i = 0; i < 5; i++)
        {
            threeTrans[i] = transform.Find("threeState/ponit0" + (i + 1)).position;
        }

        render = GetComponent<SpriteRenderer>();
	}
	
	void Update () {
        disposeStateMsg(nowState);
	}

    private void disposeStateMsg(bossNightState state)
    {
        switch (state)
        {
            case bossNightState.first:
                firstMove();
             break;

            case bossNightState.second:
                secondMove();
             break;

            case bossNightState.three:
                threeMove();
             break;

            case bossNightState.die:
                dieMove();
             break;
        }
    }

    private void firstMove()
    {
        
    }

    private void secondMove()
    {
        // Both flags start false, so on the first frames both moves run. Once within 5.7 units of
        // point 0 it heads only for point 1. On reaching point 1 within 0.1 it heads only back,
        // and it turns round again 5.7 units short of point 0.
        if (!getStart)
        {
            transform.position = Vector3.MoveTowards(transform.position, secondTrans[0], bossNightStatesControl.intance.secondMoveSpeed * Time.deltaTime);
        }

        if (!getSecond)
        {
            transform.position = Vector3.MoveTowards(transform.position, secondTrans[1], bossNightStatesControl.intance.secondMoveSpeed * Time.deltaTime);
            
        }

        if (Vector3.Distance(transform.position,secondTrans[0])<5.7f)
        {
            getStart = true;
            getSecond = false;
        }
        
        if (Vector3.Distance(transform.position,secondTrans[1])<.1f)
        {
            getStart = false;
            getSecond = true;
        }
    }

    private void threeMove()
    {
        if (!isShow)
        {
            // The integer Range excludes its upper bound, giving an index from 0 to 4 into the
            // five waypoints.
            int randomIndex = Random.Range(0, 5);
            transform.position = threeTrans[randomIndex];
            isShow = true;
        }
        else
        {
            // Half-speed timer: reaching 1.5 takes 3 seconds before the next teleport.
            timer += Time.deltaTime / 2;
            render.color = new Color(255,255,255,1);
            if (timer>=1.5f)
            {
                isShow = false;
                timer = 0;
            }
        }
    }

    private void dieMove()
    {
    }
}
