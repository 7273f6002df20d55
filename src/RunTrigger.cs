/*
 * Wider child trigger of an eye enemy. When a Player-tagged collider enters, it sets the parent
 * enemyEyeStateControl to run, and when it leaves, back to idle.
 */
using UnityEngine;

public class RunTrigger : MonoBehaviour {

    enemyEyeStateControl contrl;
	// Use this for initialization
	void Start () {
        contrl = this.GetComponentInParent<enemyEyeStateControl>();
	}

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            contrl.changeState(enemyState.run);
        } 
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            contrl.changeState(enemyState.idle);
        }
    }
}
