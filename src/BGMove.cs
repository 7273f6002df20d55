/*
 * Scrolls a UI background against the player's horizontal speed each LateUpdate. Once the
 * background is more than 100 units from the camera in x, it jumps 2350 local units in the
 * direction the player is moving.
 */
using UnityEngine;

public class BGMove : MonoBehaviour {
    /// <summary>
    /// 获取玩家的刚体
    /// </summary>
    Rigidbody2D player;

    /// <summary>
    /// 获取主摄像机
    /// </summary>
    Transform mainCameraTrans;

    // Use this for initialization
    void Start() {
        mainCameraTrans = Camera.main.transform;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
    }

    void LateUpdate () {
        // Moves 5% of the player's x velocity per frame and does not scale by frame time; e.g. a
        // velocity of 10 shifts it 0.5 units left.
        transform.Translate(Vector2.left * player.velocity.x * 0.05f); 
        float distance = Mathf.Abs(mainCameraTrans.position.x - transform.position.x);//得到相机到背景的距离
        Debug.Log(distance);
		if(distance > 100)
        {
            //进行背景的转发
            if(player.velocity.x > 0)
            {
                GetComponent<RectTransform>().localPosition += new Vector3(2350, 0, 0);//position表示相对于锚点的位置
            }
            else if(player.velocity.x < 0)
            {
                GetComponent<RectTransform>().localPosition -= new Vector3(2350, 0, 0);//position表示相对于锚点的位置
            }
        }
	}

   
}
