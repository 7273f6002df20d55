/*
 * Ground running as an IState. Each frame it sets horizontal velocity from input, turns the
 * player, and switches to idle when input drops under 0.1 or to jump when Space is pressed. Start
 * moves the trail object to the run anchor.
 */
using UnityEngine;

public class RunState : IState
{
    Rigidbody2D playerRig;
    float speed;

    public RunState() { }

    public void Start()
    {
       

        if (playerRig == null)
        {
            playerRig = playerStatesControl.intance.getPlayerRig();
        }


        speed = playerStatesControl.intance.moveSpeed;

        tuoweiPlayer();

        if (!playerStatesControl.intance.isDown)
        {
            // When this state is entered while airborne, the player falls with gravity 5 until
            // Exit restores 1.
            playerRig.gravityScale = 5;
        }
       
    }

    public void Update()
    {
        float h = playerStatesControl.intance.Horizontal;

        // The idle switch does not return, so the jump check below still runs in the same frame.
        if (Mathf.Abs(h) < 0.1f)
        {
            playerStatesControl.intance.changeState(playerState.idle);
        }
        else
        {

            // Skipped while something else has pushed the player faster than speed, so input does
            // not cut that speed; vertical velocity is kept as it is.
            if (Mathf.Abs(playerRig.velocity.x) <= speed)
            {
                playerRig.velocity = new Vector2(h * speed, playerRig.velocity.y);
            }

            roatePlayer(h);

        }
        #region 角色跳跃
        if (Input.GetKeyDown(KeyCode.Space))
        {
            playerStatesControl.intance.changeState(playerState.jump);
        }
        #endregion
      
    }

    public void Exit()
    {
        playerRig.gravityScale = 1;
    }

    void roatePlayer(float h)//角色转向---
    {
        if (h < 0)
        {
            Quaternion q = new Quaternion(0, 180, 0, 0);
            playerStatesControl.intance.transform.rotation = q;
            playerStatesControl.intance.getRay().localRotation = q;

        }
        if (h > 0)
        {
            Quaternion q = Quaternion.identity;
            playerStatesControl.intance.transform.rotation = q;
            playerStatesControl.intance.getRay().localRotation = q;
        }

      
    }

    void tuoweiPlayer()
    {
        playerStatesControl.intance.getTraiTrans().parent = playerStatesControl.intance.getRuntrans();
        playerStatesControl.intance.getTraiTrans().localPosition = Vector3.zero;
    }



    
}
