/*
 * Moving platform that shuttles between its start position and a child named pointTrans, judging
 * arrival on x and/or y. It carries the player by parenting them while they are in contact.
 */
using UnityEngine;

public class moveFloor : MonoBehaviour
{
    public bool x_Move;
    public bool y_Move;
    Vector3 pointTrans = Vector3.zero;
    Vector3 trans = Vector3.zero;
    bool getPoint;
    bool getSelf;

    public float speed=5;
    void Start()
    {
        // Both ends are captured once in world space, so the child's later movement with the
        // platform does not shift the target.
        trans = transform.position;
        pointTrans = transform.Find("pointTrans").position;
    }


    void Update()
    {
        floorMove();
    }

    void floorMove()
    {
        if(x_Move)
        {
            // Arriving within 0.1 units of the target sets getPoint, which stops motion toward it
            // and, by clearing getSelf, starts motion back.
            if(Mathf.Abs(pointTrans.x-transform.position.x)<0.1f)
            {
                getPoint=true;
                getSelf=false;
            }
            // On the first frame the platform sits at its start, so this sets getSelf and the
            // platform heads for pointTrans.
            if(Mathf.Abs(trans.x-transform.position.x)<0.1f)
            {
                getPoint=false;
                getSelf=true;
            }
        }
        if(y_Move)
        {
            if(Mathf.Abs(pointTrans.y-transform.position.y)<0.1f)
            {
                getPoint=true;
                getSelf=false;
            }
            if(Mathf.Abs(trans.y-transform.position.y)<0.1f)
            {
                getPoint=false;
                getSelf=true;
            }
        }

        // If neither axis flag is set, both flags stay false and both moves run every frame.
        if(!getPoint)
        {
            transform.position = Vector3.MoveTowards(transform.position,pointTrans,speed*Time.deltaTime);
        }
        if(!getSelf)
        {
            transform.position = Vector3.MoveTowards(transform.position,trans,speed*Time.deltaTime);
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.collider.tag=="Player")
        {
            // While parented, the player moves with the platform's transform.
            coll.transform.parent=transform;
        }
    }

    void OnCollisionExit2D(Collision2D coll)
    {
        if(coll.collider.tag=="Player")
        {
            // Unparenting on exit stops the player from being dragged after leaving.
            coll.transform.parent = null;
        }
    }
}
