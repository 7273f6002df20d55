/*
 * Drives the player's jump as an IState, reading settings and flags from
 * playerStatesControl.intance. Start sets a reduced horizontal speed and an upward impulse. Update
 * steers, applies one pending double jump and speeds up falling, and after 0.2 s hands control to
 * idle on ground or to slide on a wall. Exit restores gravity and the timer.
 */
using UnityEngine;

public class JumpState : IState
{
    float jumpSpeed;//跳跃速度
    float moveSpeed;
    Rigidbody2D playerRig;
    float horizontal;//获取输入键

    /// <summary>
    /// Delay before the landing and wall checks run, so being grounded at take-off does not end the
    /// jump at once.
    /// </summary>
    float timer = 0.2f;

    public JumpState() { }

    public void Start()
    {

        tuoweiTrans();

        if (playerRig == null)
        {
            playerRig = playerStatesControl.intance.getPlayerRig();
        }

        jumpSpeed = playerStatesControl.intance.jumpSpeed;
        moveSpeed = playerStatesControl.intance.moveSpeed;

        horizontal = playerStatesControl.intance.Horizontal;

        // Every branch zeroes vertical velocity, so the impulse gives the same rise each time;
        // with moveSpeed 6 and input to the right, the jump starts at (4, 0) before the push.
        if (Mathf.Abs(horizontal) > 0.2f)
        {
            if (horizontal > 0.2f)
            {
                playerRig.velocity = new Vector2(moveSpeed / 1.5f, 0);
            }
            else
            {
                playerRig.velocity = new Vector2(-moveSpeed / 1.5f, 0);
            }
        }
        else
        {
            playerRig.velocity = Vector2.zero;
        }
        AudioControl.intance.playOneShout(audioType.playerJump);
        addForceToPlayer();
    }

    public void Update()
    {
       
        horizontal = playerStatesControl.intance.Horizontal;
  
        roatePlayer(horizontal);

        // The cap is checked before adding, so speed can pass moveSpeed / 1.5 by one input step: 4
        // + 1 = 5 with moveSpeed 6.
        if (Mathf.Abs(playerRig.velocity.x) <= moveSpeed / 1.5)
        {
            playerRig.velocity += new Vector2(horizontal, 0);
        }
       
        #region 2段跳跃
        if (playerStatesControl.intance.doubleJump)
        {
            // This runs while doubleJump is still true, so the half-strength impulse is chosen;
            // the flag is cleared only afterwards.
            addForceToPlayer();

            AudioControl.intance.playOneShout(audioType.playerDoubleJump);

            playerStatesControl.intance.doubleJump = false;
        }
        #endregion
        #region 使得下落时角色不会在空中滞留

        if (playerRig.velocity.y<-0.1f)
        {
            playerRig.gravityScale = 4;
        }
        #endregion

        timer -= Time.deltaTime;

        if (timer <= 0)
        {
            changeState();
        }

        


    }

    public void Exit()
    {
        playerRig.gravityScale = 1;
        timer = 0.2f;
    }


    void changeState()
    {

        // Grounded goes to idle even when a wall is touched in the same frame; else a wall
        // starts the slide.
        if (playerStatesControl.intance.isDown)
        {
            playerStatesControl.intance.changeState(playerState.idle);
        }
        else if (playerStatesControl.intance.isLeft || playerStatesControl.intance.isRight)
        {
            playerStatesControl.intance.changeState(playerState.slide);
        }

    }

    void addForceToPlayer()
    {

        if (playerStatesControl.intance.doubleJump)
        {
            playerRig.AddForce(Vector2.up * jumpSpeed / 2, ForceMode2D.Impulse);
        }
        else
        {
            playerRig.AddForce(Vector2.up * jumpSpeed, ForceMode2D.Impulse);
        }
    }



    void tuoweiTrans()
    {
        // Parents the getTraiTrans object to the jump anchor and centres it there.
        playerStatesControl.intance.getTraiTrans().parent = playerStatesControl.intance.getJumptrans();
        playerStatesControl.intance.getTraiTrans().localPosition = Vector3.zero;
    }



    void roatePlayer(float h)
    {
        // An input of exactly 0 keeps the current facing.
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

   
}
