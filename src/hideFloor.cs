using UnityEngine;

public class hideFloor : MonoBehaviour {
    SpriteRenderer sprite;
	// Use this for initialization
	void Start () {
        sprite = GetComponent<SpriteRenderer>();	
	}

    /// <summary>
    /// 当碰到角色的时候出现
    /// </summary>
    /// <param name="coll"></param>
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.collider.tag == "Player")
        {
            // The floor renderer is off until the player touches it, then stays visible.
            sprite.enabled = true;
        }
    }
}
