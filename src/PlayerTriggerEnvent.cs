/*
 * Routes the player's trigger and collision contacts by tag into deaths, trail start, boss start
 * and end, and level changes. playerAlive is set while the player is inside a hideBoss area, and
 * it makes playerDie ignore boss bullets and deadly collisions. Leaving the scene bounds kills the
 * player regardless.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerTriggerEnvent : MonoBehaviour
{
    public bool playerAlive;

    private void OnTriggerEnter2D(Collider2D other)
    {
        


        if (other.tag == Tags.outScene)
        {
            playerStatesControl.intance.changeState(playerState.die);
        }

        if (other.tag == Tags.startTrail)
        {
            GetComponentInChildren<Trai>().startTrail = true;
        }

        if (other.tag == Tags.dieBoss)
        {
            // Ends the boss held by the trigger's parent, then advances sun to moon to night,
            // reloading build index 2 each time; after night, index 5 loads. Other scene types
            // only end the boss.
            envStatesControl EnvState = other.transform.parent.GetComponent<envStatesControl>();

            EnvState.endBossScene();

            switch (gameManager.intance.NowSceneType)
            {
                case sceneType.sun:
                    gameManager.intance.NowSceneType = sceneType.moon;
                    SceneManager.LoadScene(2);
                    break;
                case sceneType.moon:
                    gameManager.intance.NowSceneType = sceneType.night;
                    SceneManager.LoadScene(2);
                    break;
                case sceneType.night:
                    SceneManager.LoadScene(5);
                    break;
            }
        }

        if (other.tag == Tags.bossSunZidan || other.tag == Tags.bossMoonZidan || other.tag == Tags.bossNightZidan)
        {
            playerDie();
        }

    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.collider.tag == Tags.Ciban ||coll.collider.tag==Tags.sunEnemy ||coll.collider.tag==Tags.moonEnemy||coll.collider.tag==Tags.nightEnemy)
        {
            playerDie();
        }
        // Runs on every collision, whatever the tag, and also right after a death.
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }

    private void OnTriggerStay2D(Collider2D other)
    {

        // Refreshed on every frame spent inside, so the flag holds for as long as the overlap
        // lasts.
        if (other.tag == Tags.hideBoss)
        {
            playBtnManager.intance.playerHideBoss();

            playerAlive = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {

        if (other.tag == Tags.hideBoss)
        {
            playBtnManager.intance.playerShowBoss();
            playerAlive = false;
        }

        if (other.tag == Tags.startBoss)
        {
            // Leaving the startBoss trigger, not entering it, starts the boss, shows its image and
            // switches the music.
            envStatesControl boss = other.transform.parent.GetComponent<envStatesControl>();
            boss.startBossScene();
            playBtnManager.intance.showBossImage(boss);
            AudioControl.intance.playBGAudio(audioType.bossBg);
        }

    }


    void playerDie()
    {
        if (playerAlive)
        {
            return;
        }
        playerStatesControl.intance.changeState(playerState.die);

    }

}
