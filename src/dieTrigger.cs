/*
 * Damage trigger of an eye enemy. A collider tagged playerZidan or startBoss entering it switches
 * the parent enemyEyeStateControl to die.
 */
using UnityEngine;

public class dieTrigger : MonoBehaviour {
    enemyEyeStateControl contrl;
    // Use this for initialization
    void Start () {
        contrl = this.GetComponentInParent<enemyEyeStateControl>();
	}

    /// <summary>
    /// 当子弹或boss启动区进入伤害区域时
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "playerZidan" || other.tag == "startBoss")
        {
            contrl.changeState(enemyState.die);
        }
    }
}
