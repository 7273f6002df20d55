/*
 * Child trigger of an eye enemy. When a Player-tagged collider enters, it switches the parent
 * enemyEyeStateControl to attack, and when it leaves, back to run.
 */
using UnityEngine;

public class AttackTrigger : MonoBehaviour {
    enemyEyeStateControl contrl;
	// Use this for initialization
	void Start () {
        contrl = this.GetComponentInParent<enemyEyeStateControl>();
	}

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag == "Player")
        {
            contrl.changeState(enemyState.attack);
        }   
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            contrl.changeState(enemyState.run);
        }
    }
}
