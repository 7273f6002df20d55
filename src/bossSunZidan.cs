/*
 * Boss projectile that flies in a straight line to the point where the player stood when it was
 * enabled, at a speed read from bossSunStatesControl in Start. On arrival it fades out and
 * deactivates itself. OnDisable restores the fade index, so the next activation starts fully
 * opaque. Movement stops while the player is dead.
 */
using UnityEngine;

public class bossSunZidan : MonoBehaviour {
    //子弹的方向
    Vector2 playerTrans,selfTrans;

    /// <summary>
    /// 移动速度
    /// </summary>
    float speed;

    /// <summary>
    /// 渲染器
    /// </summary>
    SpriteRenderer renderColor;
    /// <summary>
    /// 颜色改变的指数
    /// </summary>
    float colorIndex = 1;
	// Use this for initialization
	void Start () {
        speed = bossSunStatesControl.intance.getDate(2);
        renderColor = GetComponent<SpriteRenderer>();
	}

    // Update is called once per frame
    void Update () {
        if (playerStatesControl.intance.playerIsDie)
        {
            return;
        }
        transform.position = Vector2.MoveTowards(transform.position,playerTrans,speed * Time.deltaTime);
        disappearObj();
    }

    private void OnDisable()
    {
        colorIndex = 1;
    }

    /// <summary>
    /// 当子弹活跃进行夹具赋值
    /// </summary>
    private void OnEnable()
    {
        // Vector2 is a value type, so the target is fixed at this moment and the shot does not
        // follow a player who moves afterwards.
        playerTrans = playerStatesControl.intance.transform.position;
        // OnEnable runs before Start on the first activation, so the renderer can still be null
        // here.
        if (renderColor != null)
        {
            renderColor.color = Color.white;
        }
    }

    /// <summary>
    /// 让子弹对准主角
    /// </summary>
    private void setRoate()
    {
        var angle = Vector2.Angle(selfTrans,playerTrans)/Mathf.PI*180;
        print(angle);
        if(playerTrans.x > selfTrans.x)
        {
            transform.Rotate(Vector3.forward * -angle);
        }
        else
        {
            transform.Rotate(Vector3.forward * angle);
        }
    }

    /// <summary>
    /// 当子弹到目的地时，让其消失
    /// </summary>
    private void disappearObj()
    {
        // Within 0.1 units of the target, alpha drops by 0.03 per frame, so the fade takes about
        // 34 frames (1 / 0.03 ≈ 33.3) before deactivation.
        if(Vector2.Distance(transform.position,playerTrans) <= 0.1f)
        {
            colorIndex -= 0.03f;
            renderColor.color = new Color(1,1,1,colorIndex);
            if(colorIndex <= 0)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
