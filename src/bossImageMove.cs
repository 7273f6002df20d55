/*
 * Once startMove is set, moves this object to its local origin, scales it up there, then hides it
 * and calls bossEnv.loadBoss. OnDisable puts position and scale back to the values cached in
 * Start.
 */
using UnityEngine;

public class bossImageMove : MonoBehaviour
{
    public bool startMove;

    Vector3 selfPos, selfScale;
    float speed = 5;

    public GameObject showBoss;

    float timeScale = 1;

    public envStatesControl bossEnv;


    void Start()
    {
        selfPos = transform.position;
        selfScale = transform.localScale;
    }

    void Update()
    {
        if (startMove)
        {
            // Steps up to 5 units per frame, not scaled by time.
            transform.localPosition = Vector2.MoveTowards(transform.localPosition, Vector2.zero, speed);

            if (Vector2.Distance(transform.localPosition, Vector2.zero) < 0.1f)
            {
                // Once centred, scale grows from 1 to 3 with elapsed time and then holds. At 4 the
                // object hides and the boss loads. OnDisable resets timeScale.
                timeScale += Time.deltaTime;
                if (timeScale <= 3)
                {
                    transform.localScale = new Vector3(timeScale, timeScale, 1);
                }

                if (timeScale >= 4)
                {
                    gameObject.SetActive(false);
                    bossEnv.loadBoss();
                }

            }
        }


    }

    void OnDisable()
    {
        // startMove is not cleared here, so an object enabled again with startMove still set
        // starts moving at once.
        transform.position = selfPos;
        transform.localScale = selfScale;
        timeScale = 1;
    }

}
