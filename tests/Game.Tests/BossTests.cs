/*
 * Plays the three boss fights frame by frame through the Play helpers and checks what the boss
 * sections, bosses, shots and UI show at each stage. The arena helper builds a level, runs the
 * player into a section so its boss is made, and hands back that section. throwUntil and shown are
 * the probes the fights then use. Each fight lowers the boss's HP with shurikens past set
 * thresholds, runs one extra frame, and checks the new phase. The last theory skips the fight by
 * calling the section's boss methods directly and checks where entering TheEnd leads.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
    /// <summary>
    /// Read anew on each use, so it follows the player of whichever level the test built last. Its
    /// playerAlive flag set to true keeps the player from being hurt, as Play.immune shows.
    /// </summary>
    static PlayerTriggerEnvent trigger => Play.player.GetComponent<PlayerTriggerEnvent>();

    /// <summary>Builds the level, walks the player through startBoss and past the hide zone, and
    /// returns the boss section once its boss is there. The player is kept safe if asked.</summary>
    static envStatesControl arena(gameType type, sceneType stage, bool safe = true)
    {
        Play.level(type, stage);
        // Endless levels start without their boss section. Three extra sections bring one in as
        // the last section under envCreateControl, which the next line takes as the arena.
        if (type == gameType.noEnd)
        {
            for (int i = 0; i < 3; i++) envCreateControl.intance.createScenePrefabNoEnd();
        }
        envStatesControl env = Play.find("envCreateControl").GetComponentsInChildren<envStatesControl>().Last();
        float x = env.transform.position.x;
        // The player starts 6 past the section's x and must run beyond x + 23.5, 17.5 units,
        // within 3 s.
        Play.place(x + 6, 1);
        Play.press("Canvas/Btn/frontBtn");
        Assert.True(Play.until(() => Play.player.transform.position.x > x + 23.5f, 3));
        Play.release("Canvas/Btn/frontBtn");
        // Overrides what the hide zone left in playerAlive. True keeps the player unhurt through
        // the fight; false lets the boss's attacks kill, as the endless case of the first test
        // expects.
        trigger.playerAlive = safe;
        // GetComponentsInChildren<Transform> counts bossCreate itself, so a length above 1 means
        // something has been made under it.
        Assert.True(Play.until(() => env.transform.Find("bossCreate").GetComponentsInChildren<Transform>().Length > 1, 6));
        return env;
    }

    /// <summary>Throws a shuriken each half second until the condition holds.</summary>
    static bool throwUntil(Func<bool> condition, float seconds)
    {
        // Clicks attack on frames 0, 25, 50 and so on, and checks the condition before each frame,
        // so it stops as soon as the threshold is crossed. It gives up after seconds / Engine.step
        // frames, and the final call reports the state after the last frame.
        for (int i = 0; i < seconds / Engine.step && !condition(); i++)
        {
            if (i % 25 == 0) Engine.click(Play.find("Canvas/Btn/attackBtn"));
            Engine.frame();
        }
        return condition();
    }

    /// <summary>
    /// Reads activeSelf, the object's own flag, so a child counts as shown even while a parent is
    /// hidden.
    /// </summary>
    static bool shown(envStatesControl env, string path) => env.transform.Find(path).gameObject.activeSelf;

    [Fact]
    public void leavingStartBossShutsTheArenaRunsTheIntroAndSpawnsTheBossAndHideZonesKeepThePlayerSafe()
    {
        Play.level(gameType.story, sceneType.sun);
        envStatesControl env = Play.section("bossSun").GetComponent<envStatesControl>();
        Transform image = Play.find("Canvas/zhiguangImage").transform;
        // From 306 the player runs past 320, through startBoss. The checks then expect the entry
        // to be solid with its wall shown, the boss music started, and BossWall still hidden in
        // story mode.
        Play.place(306, 1);
        Play.press("Canvas/Btn/frontBtn");
        Assert.True(Play.until(() => Play.player.transform.position.x > 320, 2));
        Play.release("Canvas/Btn/frontBtn");
        Assert.False(env.transform.Find("startBoss").GetComponent<Collider2D>().isTrigger);
        Assert.True(shown(env, "startBoss/wall"));
        Assert.False(shown(env, "BossWall"));
        Assert.Contains("sound Audio/bossBg", Play.lines());
        Play.wait(0.5f);
        // Half a second in, the intro image is expected mid-slide, strictly between 1 and 499 on
        // x. It is hidden again by the time the boss exists.
        Assert.InRange(image.localPosition.x, 1, 499);

        Assert.True(Play.until(() => bossSunStatesControl.intance != null, 6));
        Assert.False(image.gameObject.activeSelf);
        Assert.Same(env.transform.Find("bossCreate"), bossSunStatesControl.intance.transform.parent);
        Assert.Equal(new Vector3(335, 1, 0), bossSunStatesControl.intance.transform.position);

        Assert.True(trigger.playerAlive);
        Assert.True(Play.find("Canvas/hideBossPlayer").activeSelf);
        Assert.False(Play.find("Canvas/showBossPlayer").activeSelf);
        GameObject shot = null;
        // shot is assigned inside the lambda so the next wait can watch that same pooled object
        // until it is switched off. The player survives because playerAlive is still true here.
        Assert.True(Play.until(() => (shot = Play.pooled(Tags.bossSunZidan).FirstOrDefault()) != null, 4));
        Assert.True(Play.until(() => !shot.activeSelf, 4));
        Assert.False(Play.player.playerIsDie);

        // x 324 lies outside the hide zone. A tenth of a second there clears playerAlive and swaps
        // the hide and show UI.
        Play.place(324, 1);
        Play.wait(0.1f);
        Assert.False(trigger.playerAlive);
        Assert.True(Play.find("Canvas/showBossPlayer").activeSelf);
        Assert.False(Play.find("Canvas/hideBossPlayer").activeSelf);

        // In endless mode BossWall is shown, and with safe false the boss must kill the player
        // within 6 s.
        envStatesControl endless = arena(gameType.noEnd, sceneType.sun, false);
        Assert.True(shown(endless, "BossWall"));
        Assert.True(Play.until(() => Play.player.playerIsDie, 6));
    }

    [Fact]
    public void theSunShootsTakesFourAShurikenShowsItsRingsThenItsLaserAndDies()
    {
        envStatesControl env = arena(gameType.story, sceneType.sun);
        bossSunStatesControl sun = bossSunStatesControl.intance;
        // The first sun shot must appear between 3.4 and 3.6 s after the boss is there: none at
        // 3.4 s, exactly one 0.2 s later.
        Play.wait(3.4f);
        Assert.Empty(Play.pooled(Tags.bossSunZidan));
        Play.wait(0.2f);
        Assert.Single(Play.pooled(Tags.bossSunZidan));

        // throwUntil stops at the first HP under 100, which must be exactly 96.
        Assert.True(throwUntil(() => sun.HP < 100, 2));
        Assert.Equal(96, sun.HP);
        Assert.Contains("sound Audio/enemyDie", Play.lines());
        // Below 70 the rings, sencondGuang, show and the scale x becomes 10. Below 40 they go and
        // the JiGuang laser shows, with TheEnd still hidden until the boss dies.
        Assert.True(throwUntil(() => sun.HP < 70, 10));
        Engine.frame();
        Assert.True(sun.transform.Find("sencondGuang").gameObject.activeSelf);
        Assert.Equal(10, sun.transform.localScale.x);
        Assert.True(throwUntil(() => sun.HP < 40, 10));
        Engine.frame();
        Assert.False(sun.transform.Find("sencondGuang").gameObject.activeSelf);
        Assert.True(sun.transform.Find("JiGuang").gameObject.activeSelf);
        Assert.False(shown(env, "TheEnd"));
        Assert.True(throwUntil(() => sun.HP <= 0, 10));
        // Two seconds after HP reaches 0 the boss is destroyed. sun == null relies on the engine's
        // Object equality, which counts a destroyed object as null.
        Play.wait(2.1f);
        Assert.True(sun == null);
        Assert.True(shown(env, "TheEnd"));
    }

    [Fact]
    public void theMoonShootsDivesAfterTenDamageShowsItsLaserAndFadesOut()
    {
        envStatesControl env = arena(gameType.story, sceneType.moon);
        bossMoonStatesControl moon = bossMoonStatesControl.intance;
        Assert.True(Play.until(() => Play.pooled(Tags.bossMoonZidan).Length == 1, 4));

        // At HP 88 or less the moon enters its second state: scale x 2 and Trai shown. It dives to
        // within 0.2 of the player in 2 s, then returns to first within 8 s with scale x back to
        // 4.
        Assert.True(throwUntil(() => moon.HP <= 88, 10));
        Engine.frame();
        Assert.Equal(bossMoonState.second, bossmoonMove.intance.nowState);
        Assert.Equal(2, moon.transform.localScale.x);
        Assert.True(moon.transform.Find("Trai").gameObject.activeSelf);
        Assert.True(Play.until(() => Vector2.Distance(moon.transform.position, Play.player.transform.position) < 0.2f, 2));
        Assert.True(Play.until(() => bossmoonMove.intance.nowState == bossMoonState.first, 8));
        Assert.Equal(4, moon.transform.localScale.x);

        Assert.True(throwUntil(() => moon.HP <= 30, 60));
        // Within 8.1 s of HP reaching 30 or less, the jiguang laser shows.
        Assert.True(Play.until(() => moon.transform.Find("jiguang").gameObject.activeSelf, 8.1f));
        Assert.True(throwUntil(() => moon.HP <= 0, 30));
        Assert.Equal(0, moon.HP);
        Play.wait(1);
        // One second after death the alpha is mid-fade, between 0.3 and 0.7, and TheEnd is already
        // shown. The object is gone 1.1 s later.
        Assert.InRange(moon.GetComponent<SpriteRenderer>().color.a, 0.3f, 0.7f);
        Assert.True(shown(env, "TheEnd"));
        Play.wait(1.1f);
        Assert.True(moon == null);
    }

    [Theory]
    [InlineData(gameType.story, true)]
    [InlineData(gameType.noEnd, false)]
    public void theNightDropsSlidingBulletsPatrolsTeleportsAndDies(gameType type, bool end)
    {
        // Run once in story and once in endless mode; only story shows TheEnd when the night dies.
        envStatesControl env = arena(type, sceneType.night);
        bossNightStatesControl night = bossNightStatesControl.intance;
        GameObject bullet = null;
        Assert.True(Play.until(() => (bullet = Play.pooled(Tags.bossNightZidan).FirstOrDefault()) != null, 4));
        // A bullet counts as landed when its body turns kinematic. From that x it must slide more
        // than 2 to the left in half a second.
        Assert.True(Play.until(() => bullet.GetComponent<Rigidbody2D>().isKinematic, 1));
        Assert.True(bullet.GetComponent<Collider2D>().isTrigger);
        float landed = bullet.transform.position.x;
        Play.wait(0.5f);
        Assert.True(bullet.transform.position.x < landed - 2);

        // Below 70 the night enters its second state and patrols left, more than 2 in 0.5 s.
        Assert.True(throwUntil(() => night.HP < 70, 10));
        Engine.frame();
        Assert.Equal(bossNightState.second, bossNightMove.intance.nowState);
        float x = night.transform.position.x;
        Play.wait(0.5f);
        Assert.True(night.transform.position.x < x - 2);

        Assert.True(throwUntil(() => night.HP < 50, 20));
        Engine.frame();
        Assert.Equal(bossNightState.three, bossNightMove.intance.nowState);
        Vector3 at = night.transform.position;
        // In the third state the night stands at one of five points, 27, 29, 31, 33 or 35 past the
        // section's x, compared by exact float equality.
        Assert.Contains(at.x - env.transform.position.x, new[] { 27f, 29, 31, 33, 35 });

        Assert.True(throwUntil(() => night == null, 20));
        Assert.Equal(end, shown(env, "TheEnd"));
    }

    [Theory]
    [InlineData(sceneType.sun, 2, sceneType.moon)]
    [InlineData(sceneType.moon, 2, sceneType.night)]
    [InlineData(sceneType.night, 5, sceneType.night)]
    public void enteringTheEndMovesTheStoryOn(sceneType stage, int scene, sceneType next)
    {
        Play.level(gameType.story, stage);
        envStatesControl env = Play.find("envCreateControl").GetComponentsInChildren<envStatesControl>().Last();
        // The fight is skipped by calling startBossScene and showBossEnd directly, then the player
        // is put at TheEnd. One frame reopens the entry as a trigger with its wall hidden. The
        // next frame's scene index and stage show where the story goes: sun and moon load scene 2
        // with the next stage, and night loads scene 5 and keeps night.
        env.startBossScene();
        env.showBossEnd();
        Play.place(env.transform.Find("TheEnd").position.x, 1);
        Engine.frame();
        Assert.True(env.transform.Find("startBoss").GetComponent<Collider2D>().isTrigger);
        Assert.False(shown(env, "startBoss/wall"));
        Engine.frame();
        Assert.Equal(scene, Engine.sceneIndex);
        Assert.Equal(next, gameManager.intance.NowSceneType);
    }
}
