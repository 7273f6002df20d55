/*
 * Night boss bullet that falls under physics until it hits the ground. It then turns into a
 * kinematic trigger and slides horizontally toward the player's side. When it enters the outScene
 * area it returns to physics mode and deactivates.
 */
using UnityEngine;

public class bossNightZidan : MonoBehaviour
{
    public float moveSpeed = 5;

    private bool isRight;
    private bool isMove;
    private Rigidbody2D rig;

    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (!playerStatesControl.intance.playerIsDie && isMove)
        {
            if (isRight)
            {
                transform.Translate(Vector2.right * moveSpeed * Time.deltaTime);
            }
            else
            {
                transform.Translate(Vector2.left * moveSpeed * Time.deltaTime);
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.collider.tag == "Ground")
        {
            rig.isKinematic = true;
            rig.GetComponent<Collider2D>().isTrigger=true;
            moveDirection();
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "outScene")
        {
            // Physics is restored before deactivating, so a reused bullet falls again instead of
            // sliding.
            rig.isKinematic = false;
            rig.GetComponent<Collider2D>().isTrigger = false;
            gameObject.SetActive(false);
        }
    }

    private void moveDirection()
    {
        // Direction is fixed at landing: a bullet to the right of the player moves left, otherwise
        // it moves right.
        if (transform.position.x - playerStatesControl.intance.transform.position.x > 0)
        {
            isRight = false;
        }
        else
        {
            isRight = true;
        }

        isMove = true;
    }

    private void OnDisable()
    {
        isMove = false;
    }
}
