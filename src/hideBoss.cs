/*
 * Turns its own box collider off while it overlaps anything tagged hideBoss, and back on when that
 * object leaves.
 */
using UnityEngine;

public class hideBoss : MonoBehaviour {

    private BoxCollider2D coll;

	void Start () {
        coll = GetComponent<BoxCollider2D>();      
	}

    //隐藏底板打法
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "hideBoss")
        {
            coll.enabled = false;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "hideBoss")
        {
            coll.enabled = true;
        }
    }
}
