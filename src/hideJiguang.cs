/*
 * Laser warning loop: the red sprite fades in over two seconds, then the collider is active for
 * one second, then everything resets.
 */
using UnityEngine;

public class hideJiguang : MonoBehaviour {

    private SpriteRenderer render;
    private float hideTime;
    private float jiGuangTime = 1;

    private BoxCollider2D coll;

	void Start () {
        coll = GetComponent<BoxCollider2D>();
        render = GetComponent<SpriteRenderer>();
	}
	
	void Update () {
        // Halved time step: alpha goes from 0 to 1 in 2 seconds.
        hideTime += Time.deltaTime / 2;
        render.color = new Color(1, 0, 0, hideTime);
        if (hideTime>=1)
        {
            coll.enabled = true;
            jiGuangTime -= Time.deltaTime;
            if (jiGuangTime <= 0)
            {
                coll.enabled = false;
                hideTime = 0;
                jiGuangTime = 1;                
            }
        }
	}
}
