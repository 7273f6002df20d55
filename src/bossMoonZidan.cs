/*
 * Moon boss bullet that flies to where the player stood when it was enabled, then fades out on
 * that spot and deactivates itself for reuse.
 */
using UnityEngine;

public class bossMoonZidan : MonoBehaviour {

    private Vector2 playerTrans;
    private Vector2 selfTrans;
    private float speed;

    private SpriteRenderer renderColor;
    private float colorIndex = 1;

    void Start () {
        speed = bossMoonStatesControl.intance.zidanSpeed;
        renderColor = GetComponent<SpriteRenderer>();
    }
	
	void Update () {
        if (!playerStatesControl.intance.playerIsDie)
        {
            transform.position = Vector2.MoveTowards(transform.position, playerTrans, speed * Time.deltaTime);
            disappearObj();
        }
	}

    private void OnDisable()
    {
       // Restores full opacity for the next activation.
       colorIndex = 1;
    }

    private void OnEnable()
    {
        playerTrans = playerStatesControl.intance.transform.position;
        // On the very first activation OnEnable runs before Start, so the renderer is still null
        // here.
        if (renderColor!=null)
        {
            renderColor.color = Color.white;
        }
    }

    private void setRoate()
    {
        float angle = Vector2.Angle(selfTrans, playerTrans)/Mathf.PI*180;
        if (playerTrans.x>selfTrans.x)
        {
            transform.Rotate(Vector3.forward * -angle);
        }
        else
        {
            transform.Rotate(Vector3.forward * angle);
        }
    }

    //消失
    private void disappearObj()
    {
        if (Vector2.Distance(transform.position, playerTrans) <= .1f)
        {
            // Fades per frame, not per second: starting from 1 in steps of 0.03, the alpha reaches
            // 0 or below after about 34 frames.
            colorIndex -= .03f;
            renderColor.color = new Color(1,1,1,colorIndex);
            if (colorIndex <= 0)
            {

                gameObject.SetActive(false);
            }
        }
    }
}
