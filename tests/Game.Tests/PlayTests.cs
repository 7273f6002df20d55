/*
 * Drives the running game through the Play harness. Each test first loads a level by game type and
 * stage, or goes back to the menu. It then presses, releases or clicks Canvas buttons or keys and
 * moves time forward with wait or until. Finally it reads the scene objects, the player's state
 * and body, and the sound lines recorded so far. No test depends on another, because each one
 * rebuilds the level it checks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// Read afresh on every use, so it always points to the body of the player the latest
    /// Play.level call made.
    /// </summary>
    static Rigidbody2D rig => Play.player.getPlayerRig();

    [Fact]
    public void storyBuildsTheSunLevelWithMusicTitleAndAFollowingCamera()
    {
        Play.level(gameType.story, sceneType.sun);
        // Story mode lays out these six sections in a fixed order, 50 units apart, starting at x
        // 50.
        var placed = new[] { ("startSun", 50), ("scene01", 100), ("scene03", 150), ("scene08", 200), ("scene07", 250), ("bossSun", 300) };
        // Checks that the count equals the six placed sections, so the level holds no extra ones.
        Assert.Equal(placed.Length, Play.find("envCreateControl").GetComponentsInChildren<envStatesControl>().Length);
        foreach (var (name, x) in placed)
        {
            Assert.Equal(x, Play.section(name).transform.position.x);
        }
        Assert.Equal(2, Play.lines().Count(l => l == "sound Audio/Bg"));
        // The player starts 5 units into the start section, which stands at x 50.
        Assert.Equal(new Vector3(55, 1, 0), Play.player.transform.position);
        // This interface stays hidden in story mode; endless mode shows it.
        Assert.False(Play.find("Canvas/xuYueUI").activeSelf);
        Image title = Play.find("Canvas/zhiGuangUI/title").GetComponent<Image>();
        // The title's alpha is read 1.4 s in; by 3.1 s in total the title has switched itself off.
        Play.wait(1.4f);
        Assert.InRange(title.color.a, 1.3f, 1.5f);
        Play.wait(1.7f);
        Assert.False(title.gameObject.activeSelf);

        Transform bg = Play.find("Canvas/zhiGuangUI/bg").transform;
        float bgStart = bg.position.x;
        Play.press("Canvas/Btn/frontBtn");
        Play.wait(1);
        float playerX = Play.player.transform.position.x;
        // One second of running takes the player from 55 to past 60.
        Assert.True(playerX > 60);
        // The camera and outScene both track the player's x, while the camera's y stays fixed at
        // 4.5.
        Assert.Equal(playerX, Camera.main.transform.position.x);
        Assert.Equal(4.5f, Camera.main.transform.position.y);
        Assert.Equal(playerX, Play.find("envCreateControl/outScene").transform.position.x);
        // The background slides left as the player moves right.
        Assert.True(bg.position.x < bgStart);
    }

    [Fact]
    public void endlessBuildsTheStartAndFiveRandomSections()
    {
        Play.level(gameType.noEnd, sceneType.moon);
        envStatesControl[] sections = Play.find("envCreateControl").GetComponentsInChildren<envStatesControl>();
        Assert.Equal(6, sections.Length);
        // Endless mode keeps the moon start section first and fills the other five with sceneNN
        // clones. They sit at the same 50-unit spacing as the story sections.
        Assert.Equal("startMoon(Clone)", sections[0].name);
        Assert.All(sections.Skip(1), s => Assert.Matches(@"^scene\d\d\(Clone\)$", s.name));
        Assert.Equal(new[] { 50f, 100, 150, 200, 250, 300 }, sections.Select(s => s.transform.position.x));
        // The start section's house is switched off in endless mode.
        Assert.False(Play.section("startMoon").transform.Find("house").gameObject.activeSelf);
        Assert.True(Play.find("Canvas/xuYueUI").activeSelf);
    }

    [Fact]
    public void moveButtonsAndKeysRampTheInputRunTurnAndStop()
    {
        Play.level(gameType.story, sceneType.sun);
        Play.press("Canvas/Btn/frontBtn");
        // One press sets Horizontal to 0.04. By 0.6 s it has ramped to between 1 and 1.04, which
        // gives a speed of about 16.
        Assert.Equal(0.04f, playBtnManager.intance.Horizontal, 3);
        Play.wait(0.1f);
        Assert.Equal(playerState.run, Play.state);
        Assert.True(Play.player.GetComponent<Animator>().GetBool("IsRun"));
        Play.wait(0.5f);
        Assert.InRange(playBtnManager.intance.Horizontal, 1, 1.04f);
        Assert.InRange(rig.velocity.x, 16, 16.7f);
        Assert.Equal(0, Play.player.transform.rotation.y);
        // Releasing the button drops the player straight back to idle, with no wind-down.
        Play.release("Canvas/Btn/frontBtn");
        Assert.Equal(playerState.idle, Play.state);
        Assert.False(Play.player.GetComponent<Animator>().GetBool("IsRun"));

        Play.press("Canvas/Btn/backBtn");
        Play.wait(0.2f);
        Assert.True(rig.velocity.x < 0);
        // Moving left turns the player around. The non-zero rotation y and the order of the left
        // and right markers show the flip.
        Assert.NotEqual(0, Play.player.transform.rotation.y);
        Assert.True(Play.player.left.position.x < Play.player.right.position.x);
        Play.release("Canvas/Btn/backBtn");

        Play.key(KeyCode.D, true);
        Play.wait(0.2f);
        Assert.Equal(playerState.run, Play.state);
        Assert.True(rig.velocity.x > 0);
        Play.key(KeyCode.D, false);
        // Releasing the key resets Horizontal to exactly 0.
        Assert.Equal(0, playBtnManager.intance.Horizontal);
        Assert.Equal(playerState.idle, Play.state);
    }

    [Fact]
    public void jumpDoubleJumpLandAndWallSlide()
    {
        Play.level(gameType.story, sceneType.sun);
        Play.click("Canvas/Btn/jumpBtn");
        Assert.Equal(playerState.jump, Play.state);
        Assert.Contains("sound Audio/playerJump", Play.lines());
        Play.wait(0.1f);
        float single = rig.velocity.y;
        Play.click("Canvas/Btn/jumpBtn");
        // A second tap 0.1 s after the first adds more than 2 to the upward speed. A third tap
        // adds nothing, so the speed keeps falling.
        Assert.True(rig.velocity.y > single + 2);
        Assert.Contains("sound Audio/playerDoubleJump", Play.lines());
        float twice = rig.velocity.y;
        Play.click("Canvas/Btn/jumpBtn");
        Assert.True(rig.velocity.y < twice);
        Assert.True(Play.until(() => Play.state == playerState.idle, 3));
        // Landing returns the player to idle with isDown set, which frees the jump again.
        Assert.True(Play.player.isDown);

        // In a hide zone the same taps jump once, then double jump.
        Play.immune();
        Play.click("Canvas/Btn/jumpBtn");
        Assert.DoesNotContain("sound Audio/playerDoubleJump", Play.lines());
        Play.wait(0.1f);
        Play.click("Canvas/Btn/jumpBtn");
        Assert.Contains("sound Audio/playerDoubleJump", Play.lines());
        Assert.True(Play.until(() => Play.state == playerState.idle, 3));

        // The wall in section 3 stands at x 170, 2.2 high.
        Play.place(167, 1);
        Play.press("Canvas/Btn/frontBtn");
        Play.wait(0.5f);
        // Starting at 167, the run stops at 169 against the wall at 170.
        Assert.Equal(169, Play.player.transform.position.x, 2);
        Play.click("Canvas/Btn/jumpBtn");
        Assert.True(Play.until(() => Play.state == playerState.slide, 0.5f));
        // A slide on a wall to the right sets isRight and turns the player away from the wall.
        Assert.True(Play.player.isRight);
        Assert.NotEqual(0, Play.player.transform.rotation.y);
        Play.click("Canvas/Btn/jumpBtn");
        // Jumping off the wall pushes the player back left and up, faster than 5 on each axis.
        Assert.True(rig.velocity.x < -5 && rig.velocity.y > 5);
        Assert.True(Play.until(() => Play.player.isDown, 3));

        // From the other side the slide turns the player back to face right.
        Play.release("Canvas/Btn/frontBtn");
        Play.place(173, 1);
        Play.press("Canvas/Btn/backBtn");
        Play.wait(0.5f);
        Play.click("Canvas/Btn/jumpBtn");
        Assert.True(Play.until(() => Play.state == playerState.slide, 0.5f));
        Assert.True(Play.player.isLeft);
        // A rotation w of 1 means no turn, so the player faces right.
        Assert.Equal(1, Play.player.transform.rotation.w);
    }

    [Fact]
    public void attackThrowsAPooledShurikenFifteenUnitsTheWayThePlayerFaces()
    {
        Play.level(gameType.story, sceneType.sun);
        Play.click("Canvas/Btn/attackBtn");
        Assert.Equal(playerState.attack, Play.state);
        GameObject shuriken = Assert.Single(Play.pooled(Tags.playerZidan));
        Play.click("Canvas/Btn/attackBtn");
        // A second click while the first shuriken is in flight does not take another one from the
        // pool.
        Assert.Single(Play.pooled(Tags.playerZidan));
        float furthest = 0;
        Assert.True(Play.until(() => { furthest = shuriken.transform.position.x; return !shuriken.activeSelf; }, 2));
        // The last x seen before the shuriken is switched off is about 70, which is 15 units from
        // the throw at 55.
        Assert.InRange(furthest, 69.5f, 70.5f);
        Assert.Equal(playerState.idle, Play.state);

        Play.press("Canvas/Btn/backBtn");
        Play.wait(0.1f);
        Play.release("Canvas/Btn/backBtn");
        Play.click("Canvas/Btn/attackBtn");
        // The same pooled object is reused and thrown left.
        Assert.Same(shuriken, Assert.Single(Play.pooled(Tags.playerZidan)));
        Play.wait(0.5f);
        Assert.True(shuriken.transform.position.x < Play.player.transform.position.x - 4);
    }

    [Fact]
    public void theScarfGrowsAfterItsZoneTakesTheStageColoursAndKillsAtTwoMetres()
    {
        Play.level(gameType.story, sceneType.sun);
        Trai trai = Play.player.trailPlayer;
        Assert.All(trai.render, r => Assert.Equal("red", r.material.name));
        Play.wait(10.1f);
        // On the sun stage both trail renderers use the red material. The first renderer's time
        // reaches 0.05 after 10.1 s.
        Assert.Equal(0.05f, trai.render[0].time);

        // x 65 puts the player in the zone that lengthens the second renderer, reaching 0.15 after
        // another 10.1 s.
        Play.place(65, 1);
        Play.wait(10.1f);
        Assert.Equal(0.15f, trai.render[1].time, 3);
        Assert.Equal(0.15f, Play.player.trailLength, 3);

        // Setting the first part near 2 lets further growth reach the deadly length within the 10
        // s wait.
        trai.render[0].time = 1.95f;
        Assert.True(Play.until(() => Play.state == playerState.die, 10));
        Play.wait(0.6f);
        Assert.True(Play.find("Canvas/dieUI/trailDie").activeSelf);
        Assert.StartsWith("Your scarf length is 2.", Play.find("Canvas/dieUI/trailLength").GetComponent<Text>().text);

        Play.menu();
        // In endless mode the chosen trail indices 0 and 2 give the black and white materials once
        // scene 3 has run one frame.
        gameManager.intance.GameType = gameType.noEnd;
        gameManager.intance.firstTrail = 0;
        gameManager.intance.secondTrail = 2;
        UnityEngine.SceneManagement.SceneManager.LoadScene(3);
        Engine.frame();
        Assert.Equal(new[] { "black", "white" }, Play.player.trailPlayer.render.Select(r => r.material.name));
    }
}
