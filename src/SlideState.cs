/*
 * Wall slide as an IState. On entry it turns the player away from the touched wall and sets
 * gravity to 3. Each frame it refreshes that facing, returns to idle on ground, and consumes a
 * jumpSlide request as a diagonal push off the wall.
 */
using UnityEngine;

public class SlideState : IState
{
    Rigidbody2D playerRig;
    float jumpSpeed;

    public SlideState() { }

    public void Start()
    {

        jumpSpeed = playerStatesControl.intance.jumpSpeed;

        if (playerRig == null)
        {
            playerRig = playerStatesControl.intance.getPlayerRig();
        }

        retRoationPlayer();

        playerRig.gravityScale = 3.0f;

    }

    void retRoationPlayer()
    {
        if (playerStatesControl.intance.isRight)
        {
            Quaternion q = new Quaternion(0, 180, 0, 0);
            playerStatesControl.intance.transform.rotation = q;

            playerStatesControl.intance.getRay().localRotation = q;
        }
        // When both walls are touched, this check runs last, so identity facing wins.
        if (playerStatesControl.intance.isLeft)
        {
            Quaternion q = Quaternion.identity;
            playerStatesControl.intance.transform.rotation = q;

            playerStatesControl.intance.getRay().localRotation = q;
        }

    }

    public void Update()
    {

        // At least one of these two conditions is true in any frame, so facing is refreshed every
        // frame.
        if (!playerStatesControl.intance.isRight || playerStatesControl.intance.isLeft == true)
        {
            retRoationPlayer();
           
        }

        if (playerStatesControl.intance.isRight == true || playerStatesControl.intance.isLeft == false)
        {
            retRoationPlayer();
          
        }

        if (playerStatesControl.intance.isDown)
        {
            playerStatesControl.intance.changeState(playerState.idle);
        }

        #region 下落时实现跳跃
        if (playerStatesControl.intance.jumpSlide)
        {
            jumpSlide();
            // The flag is cleared even with no wall contact, when no force was applied.
            playerStatesControl.intance.jumpSlide = false;
        }
        #endregion


    }

    void jumpSlide()
    {

        if (playerStatesControl.intance.isRight)
        {
            // With jumpSpeed 10 the push is (-15, 15) away from a right wall; touching both walls
            // adds the two pushes for (0, 30).
            playerRig.AddForce(new Vector2(-1.0f, 1.0f) * jumpSpeed *1.5f, ForceMode2D.Impulse);
        }
        if (playerStatesControl.intance.isLeft)
        {
            playerRig.AddForce(new Vector2(1, 1) * jumpSpeed * 1.5f, ForceMode2D.Impulse);
        }

        

    }

    public void Exit()
    {
        playerRig.gravityScale = 1;
    }


    
}
