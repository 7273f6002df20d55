/*
 * Moves the sun boss back and forth between its start position and a phase-specific point.
 * despossStates sets this up whenever bossSunStatesControl enters a phase. The first and third
 * phases travel toward the firstPoint child and watch the y axis. The second phase travels toward
 * secondPoint and watches x. Die keeps whatever motion was set before.
 */
using UnityEngine;

public class moveBOSS : MonoBehaviour {

    public static moveBOSS intance;

    private bool x_Move = false;
    private bool y_Move = false;
    private float speed;
    private bool getPoint = false;
    private bool getSelf = false;
    private Vector3 pointTrans = Vector3.zero;
    private Vector3 trans = Vector3.zero;
    

    private void Awake()
    {
        intance = this;
    }

    void Start () {
        trans = transform.position;
	}

    //根据bossSun的状态区分不同的运行
    public void despossStates(bossSunState state)
    {
        switch (state)
        {
            case bossSunState.first:
                updateTransFirst();
                break;

            case bossSunState.second:
                updateTransSecond();
             break;

            case bossSunState.three:
                updateTransThree();
             break;

            case bossSunState.die:
                updateTransDie();
             break;
        }
    }

    private void updateTransFirst()
    {
        // Index 0 of the current phase's data: 3 in the first phase, 5 in the second, and 1 in the
        // third, which reuses this method.
        speed = bossSunStatesControl.intance.getDate(0);
        // Sampled once, so the target stays fixed in the world even though the point is a child.
        pointTrans = transform.Find("firstPoint").position;
        y_Move = true;
        x_Move = false;
    }

    private void updateTransSecond()
    {
        speed = bossSunStatesControl.intance.getDate(0);
        pointTrans = transform.Find("secondPoint").position;
        y_Move = false;
        x_Move = true;
    }

    private void updateTransThree()
    {
        updateTransFirst();
    }

    private void updateTransDie()
    {
    }

	void Update () {
		// Zero means no target yet, so a target exactly at the world origin would also keep the
		// boss still.
		if (pointTrans!=Vector3.zero)
        {
            floorMove();
        }
	}

    private void floorMove()
    {
        if (x_Move)
        {
            if (Mathf.Abs(pointTrans.x - transform.position.x) < .1f)
            {
                getPoint = true;
                getSelf = false;
            }

            if (Mathf.Abs(trans.x - transform.position.x) < .1f)
            {
                getPoint = false;
                getSelf = true;
            }
        }
        
        if (y_Move)
        {
            if (Mathf.Abs(pointTrans.y - transform.position.y) < .1f)
            {
                getPoint = true;
                getSelf = false;
            }

            if (Mathf.Abs(trans.y - transform.position.y) < .1f)
            {
                getPoint = false;
                getSelf = true;
            }
        }

        // Starting at trans, getSelf becomes true and only the move toward the point runs. Within
        // 0.1 on the watched axis the flags flip and it heads back. The flags carry over between
        // phases.
        if (!getPoint)
        {
            transform.position = Vector3.MoveTowards(transform.position, pointTrans, speed * Time.deltaTime);
        }
        if (!getSelf)
        {
            transform.position = Vector3.MoveTowards(transform.position, trans, speed * Time.deltaTime);            
        }
    }
}
