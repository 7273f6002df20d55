/*
 * Checks ordinary play in a level: a sun eye from idle through death to reuse from the object
 * pool, the hazards that kill, the death panel, sections hidden as the player passes, endless mode
 * adding sections, and the level's moving, hidden, falling and spinning pieces. Each test builds a
 * fresh level with Play.level. It moves the player by placing it or pressing the on-screen
 * buttons, then runs frames with wait or until. Play.immune keeps the player alive where a test
 * must get near enemies.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    // Section 1 (x 100) holds one sun eye, at x 145, at the child point of enemyCreate.
    static enemyEyeStateControl eyeAt(float x) =>
        Play.pooled(Tags.sunEnemy).Select(g => g.GetComponent<enemyEyeStateControl>()).Single(e => e.transform.position.x == x);

    [Fact]
    public void anEyeIdlesChasesSwingsDiesToAShurikenFadesAndComesBackIdle()
    {
        Play.level(gameType.story, sceneType.sun);
        // Four sun eyes are active in the pool once the level is built. eyeAt then needs exactly
        // one at x 145, or Single throws.
        Assert.Equal(4, Play.pooled(Tags.sunEnemy).Length);
        enemyEyeStateControl eye = eyeAt(145);
        Play.wait(0.1f);
        Assert.Equal(enemyState.idle, eye.nowState);

        // Immunity keeps the chasing, swinging eye from ending the test early; touching an eye
        // otherwise kills, as eachHazardKills shows.
        Play.immune();
        // Standing 5 to the eye's right sets it running toward the player: it moves right and its
        // rotation stays the identity, w 1.
        Play.place(150, 1);
        Play.wait(0.1f);
        Assert.Equal(enemyState.run, eye.nowState);
        Assert.True(eye.transform.position.x > 145);
        Assert.Equal(1, eye.transform.rotation.w);
        // Moving the player to 138, on the eye's other side, must bring it into its attack within
        // 2 s.
        Play.place(138, 1);
        Assert.True(Play.until(() => eye.nowState == enemyState.attack, 2));

        Play.wait(0.6f);
        // A shuriken thrown 0.6 s later kills the eye within half a second. The death sound plays
        // and dieTrigger is switched off.
        Play.click("Canvas/Btn/attackBtn");
        Assert.True(Play.until(() => eye.nowState == enemyState.die, 0.5f));
        Assert.Contains("sound Audio/enemyDie", Play.lines());
        Assert.False(eye.transform.Find("dieTrigger").gameObject.activeSelf);
        // 0.2 s into the fade, alpha is between 0.2 and 0.8, and the eye is inactive within
        // another half second.
        Play.wait(0.2f);
        Assert.InRange(eye.GetComponent<SpriteRenderer>().color.a, 0.2f, 0.8f);
        Assert.True(Play.until(() => !eye.gameObject.activeSelf, 0.5f));

        // The pool hands back the same dead eye. Reactivated at 60, it must reset to idle, full
        // alpha and an active dieTrigger.
        GameObject reused = ObjectPool.intance.getObjByTag(Tags.sunEnemy);
        Assert.Same(eye.gameObject, reused);
        reused.transform.position = new Vector3(60, 1, 0);
        reused.SetActive(true);
        Play.wait(0.1f);
        Assert.Equal(enemyState.idle, eye.nowState);
        Assert.Equal(1, eye.GetComponent<SpriteRenderer>().color.a);
        Assert.True(eye.transform.Find("dieTrigger").gameObject.activeSelf);
    }

    [Theory]
    [InlineData(138, 1, false)] // an eye chases and touches
    [InlineData(217, 1, true)] // the spikes in section 8
    [InlineData(270, 1, false)] // under the stone in section 7, in its zone
    [InlineData(60, -5, false)] // below the ground, down to the outScene line
    public void eachHazardKills(float x, float y, bool runRight)
    {
        Play.level(gameType.story, sceneType.sun);
        Play.place(x, y);
        // Only the spike case runs right into the hazard; each other case places the player where
        // it is hurt or falls. Every kill must leave the die state and a disabled BoxCollider2D.
        if (runRight) Play.press("Canvas/Btn/frontBtn");
        Assert.True(Play.until(() => Play.player.playerIsDie, 3));
        Assert.Equal(playerState.die, Play.state);
        Assert.False(Play.player.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void theDeathPanelShowsTheScarfLengthThenItsButtons()
    {
        // Each button is tried on a freshly built level. The number is the scene its click must
        // load: 1 for FanHui, 2 for ReStart, 4 for JieShu.
        foreach (var (button, scene) in new[] { ("FanHui", 1), ("ReStart", 2), ("JieShu", 4) })
        {
            Play.level(gameType.story, sceneType.sun);
            Play.player.changeState(playerState.die);
            Assert.False(Play.find("Canvas/Btn").activeSelf);
            Assert.Contains("sound Audio/playerDie", Play.lines());
            // The panel is still hidden 0.4 s after death and shows by 0.6 s. Its trail length
            // reads 0.0 for a player who never moved.
            Play.wait(0.4f);
            Assert.False(Play.find("Canvas/dieUI").activeSelf);
            Play.wait(0.2f);
            Assert.True(Play.find("Canvas/dieUI/playerDie").activeInHierarchy);
            Assert.Equal("你飘带的长度为 0.0 米", Play.find("Canvas/dieUI/trailLength").GetComponent<Text>().text);
            // Right after the panel shows, a click is refused and Engine.click returns false. Two
            // seconds later Play.click succeeds and loads the scene.
            Assert.False(Engine.click(Play.find("Canvas/dieUI/Btn/" + button)));
            Play.wait(2);
            Play.click("Canvas/dieUI/Btn/" + button);
            Assert.Equal(scene, Engine.sceneIndex);
        }
    }

    [Fact]
    public void passingASectionHidesItAndKillsItsEyes()
    {
        Play.level(gameType.story, sceneType.sun);
        Play.immune();
        enemyEyeStateControl eye = eyeAt(145);
        // x 156 is past section 1 at x 100. A tenth of a second there hides scene01 and kills its
        // eye, which then goes inactive.
        Play.place(156, 1);
        Play.wait(0.1f);
        Assert.False(Play.section("scene01").activeSelf);
        Assert.Equal(enemyState.die, eye.nowState);
        Assert.True(Play.until(() => !eye.gameObject.activeSelf, 1));
        Assert.Equal(5, Play.find("envCreateControl").GetComponentsInChildren<envStatesControl>().Length);
    }

    [Fact]
    public void endlessAddsASectionAtEachPassAndABossSectionAfterTheEighth()
    {
        Play.level(gameType.noEnd, sceneType.night);
        Play.immune();
        Transform env = Play.find("envCreateControl").transform;
        envStatesControl[] first = env.GetComponentsInChildren<envStatesControl>();
        // The placements 155, 205 and 255 hide first[1], first[2] and first[3] in turn.
        for (int pass = 1; pass <= 3; pass++)
        {
            Play.place(105 + 50 * pass, 1);
            Play.wait(0.1f);
            Assert.False(first[pass].gameObject.activeSelf);
        }
        envStatesControl[] now = env.GetComponentsInChildren<envStatesControl>();
        // The list leaves out the three hidden sections. The section at 50 stays, five clones
        // named sceneNN(Clone) follow, and the bossNight section ends it at 500 with its boss set.
        Assert.Equal(new[] { 50f, 250, 300, 350, 400, 450, 500 }, now.Select(e => e.transform.position.x));
        Assert.All(now.Skip(1).Take(5), e => Assert.Matches(@"^scene\d\d\(Clone\)$", e.name));
        envStatesControl boss = Play.section("bossNight").GetComponent<envStatesControl>();
        Assert.Equal(500, boss.transform.position.x);
        Assert.NotNull(boss.boss);
    }

    [Fact]
    public void gadgetsCarryShowDropAndSpin()
    {
        Play.level(gameType.story, sceneType.sun);
        Play.immune();
        Transform floor = Play.find("envCreateControl/scene01(Clone)/moveFloor").transform;
        // Dropped onto moveFloor at y 3.6, the player is parented to it within a second and rides
        // it. After 0.5 s, still idle, its x has moved as far as the floor's, to 2 decimals, and
        // by more than 1.
        Play.place(floor.position.x, 3.6f);
        Assert.True(Play.until(() => Play.player.transform.parent == floor, 1));
        float start = Play.player.transform.position.x, floorStart = floor.position.x;
        Play.wait(0.5f);
        Assert.Equal(playerState.idle, Play.state);
        Assert.Equal(start + floor.position.x - floorStart, Play.player.transform.position.x, 2);
        Assert.True(Play.player.transform.position.x > start + 1);

        SpriteRenderer hidden = Play.find("envCreateControl/scene03(Clone)/hideFloor").GetComponent<SpriteRenderer>();
        Assert.False(hidden.enabled);
        // At 158 the player lands on scene03's hideFloor, whose sprite turns on. Leaving moveFloor
        // clears the player's parent.
        Play.place(158, 3.6f);
        Assert.True(Play.until(() => hidden.enabled, 1));
        Assert.Null(Play.player.transform.parent);

        GameObject stone = Play.find("envCreateControl/scene07(Clone)/stone");
        // The stone waits at y 10. With the player under it at 270, it falls and is switched off
        // within 2 s, already back at (270, 10).
        Play.wait(1);
        Assert.Equal(10, stone.transform.position.y);
        Play.place(270, 1);
        Assert.True(Play.until(() => !stone.activeSelf, 2));
        Assert.Equal(new Vector3(270, 10, 0), stone.transform.position);
        // Re-enabled while the player is at 285, the stone stays put.
        Play.place(285, 1);
        stone.SetActive(true);
        Play.wait(0.5f);
        Assert.Equal(new Vector3(270, 10, 0), stone.transform.position);

        Transform flower = Play.find("envCreateControl/scene01(Clone)/flower").transform;
        Quaternion before = flower.rotation;
        // The flower's rotation z must change within a single frame.
        Engine.frame();
        Assert.NotEqual(before.z, flower.rotation.z);
    }
}
