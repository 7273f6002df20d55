/*
 * Builds by hand the objects that the game's scripts look up by name: empty GameObjects given
 * tags, box colliders, 2D bodies and the game's script components at fixed local positions.
 * register runs once at start-up: it makes the prefabs kept in the static fields, registers UI
 * panels and level sections as Resources paths, and binds one builder method to each of scene
 * indexes 0 to 5. Engine.sync sends no Awake or OnEnable while a builder runs and syncs every root
 * after it returns, so fields set on a component after AddComponent are in place before the script
 * wakes. Builders and makeStartSection read the static prefab fields, so register must fill them
 * before any scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 场景与预制体的构建：Unity 场景文件里的物体在这里按脚本查找的名字建成空物体
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Prefabs filled once by register and read later by play's object pool and by
    /// makeStartSection; they stay null until register has run.
    /// </summary>
    static GameObject player, phyPlayerDie, playerZidan, sunEnemy, moonEnemy, nightEnemy, sunZidan, moonZidan, nightZidan;

    //注册0到5号场景的构建方法和全部预制体
    public static void register()
    {
        // Made before makePlayer, which stores it in the player's
        // playerStatesControl.phyPlayerDie.
        phyPlayerDie = Engine.prefab("phyPlayerDie");
        player = makePlayer();
        playerZidan = Engine.prefab("feibiao");
        tagged(playerZidan, Tags.playerZidan);
        // A 0.5 by 0.5 trigger on a kinematic body: it reports overlaps but is not pushed by
        // physics.
        box(playerZidan, 0.5f, 0.5f, true);
        body(playerZidan, true);
        playerZidan.AddComponent<feibiaoPlayer>();
        sunEnemy = makeEye(Tags.sunEnemy);
        moonEnemy = makeEye(Tags.moonEnemy);
        nightEnemy = makeEye(Tags.nightEnemy);
        // AddComponent returns the component, so .gameObject goes back to its object to keep as
        // the prefab.
        sunZidan = makeBossZidan(Tags.bossSunZidan).AddComponent<bossSunZidan>().gameObject;
        moonZidan = makeBossZidan(Tags.bossMoonZidan).AddComponent<bossMoonZidan>().gameObject;
        nightZidan = Engine.prefab("nightZidan");
        tagged(nightZidan, Tags.bossNightZidan);
        box(nightZidan, 0.5f, 0.5f);
        body(nightZidan, false);
        nightZidan.AddComponent<bossNightZidan>();

        // A null parent makes panel create free prefabs, registered under these paths for
        // Resources to load; menu, choose and play build their own in-scene copies of the same
        // panels.
        Engine.register("UIPlane/mainUI", mainUI(null));
        Engine.register("UIPlane/zhiGuangUI", stagePanel("zhiGuangUI", null));
        Engine.register("UIPlane/xuYueUI", stagePanel("xuYueUI", null));
        Engine.register("UIPlane/chunYeUI", stagePanel("chunYeUI", null));
        Engine.register("UIPlane/chooseUI", chooseUI(null));
        //11个普通关卡，然后月、夜、日的boss关卡，最后月、夜、日的起始关卡
        for (int i = 1; i <= 11; i++)
        {
            // The "00" format pads the index, so the paths run from ScenePrefabs/scene01 to
            // ScenePrefabs/scene11.
            Engine.register("ScenePrefabs/scene" + i.ToString("00"), makeSection(i));
        }
        Engine.register("ScenePrefabs/bossMoon", makeBossSection("bossMoon", makeMoonBoss()));
        Engine.register("ScenePrefabs/bossNight", makeBossSection("bossNight", makeNightBoss()));
        Engine.register("ScenePrefabs/bossSun", makeBossSection("bossSun", makeSunBoss()));
        // makeStartSection stores the player prefab, so these lines must stay after makePlayer.
        Engine.register("ScenePrefabs/startMoon", makeStartSection("startMoon"));
        Engine.register("ScenePrefabs/startNight", makeStartSection("startNight"));
        Engine.register("ScenePrefabs/startSun", makeStartSection("startSun"));

        // Each build index gets the method that fills that scene; index 0 is the one Program loads
        // first.
        Engine.scene(0, menu);
        Engine.scene(1, choose);
        Engine.scene(2, loading);
        Engine.scene(3, play);
        Engine.scene(4, thanks);
        Engine.scene(5, storyEnd);
    }

    #region 场景
    static void menu()
    {
        obj("gameManager").AddComponent<gameManager>();
        GameObject audio = obj("AudioControl");
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioControl>();
        obj("UIManager").AddComponent<UIManager>();
        mainUI(obj("Canvas").transform);
    }

    static void choose()
    {
        chooseUI(obj("Canvas").transform);
    }

    static void loading()
    {
        GameObject canvas = obj("Canvas");
        GameObject image = obj("image", canvas.transform);
        // pointTrans sits 1000 units to the right of image.
        obj("pointTrans", image.transform, 1000);
        image.AddComponent<imageMove>().loadStory = obj("loadStory", canvas.transform);
    }

    static void play()
    {
        tagged(obj("Main Camera"), "MainCamera").AddComponent<Camera>();

        GameObject canvas = obj("Canvas");
        canvas.AddComponent<canvasControl>();
        // playBtnManager gets references to the objects below; many are made inactive through
        // hidden, which still returns the object so it can be stored.
        playBtnManager btn = canvas.AddComponent<playBtnManager>();
        btn.btnGo = obj("Btn", canvas.transform);
        foreach (string name in new[] { "frontBtn", "backBtn", "attackBtn", "jumpBtn" })
        {
            obj(name, btn.btnGo.transform).AddComponent<Button>();
        }
        btn.dieGo = hidden(obj("dieUI", canvas.transform));
        btn.dieBtn = hidden(obj("Btn", btn.dieGo.transform));
        foreach (string name in new[] { "FanHui", "ReStart", "JieShu" })
        {
            obj(name, btn.dieBtn.transform);
        }
        btn.playerDie = hidden(obj("playerDie", btn.dieGo.transform));
        btn.triafDie = hidden(obj("trailDie", btn.dieGo.transform));
        // The field holds the Text component of the hidden trailLength object, not the object
        // itself.
        btn.trailLength = hidden(obj("trailLength", btn.dieGo.transform)).AddComponent<Text>();
        foreach (string name in new[] { "zhiGuangUI", "xuYueUI", "chunYeUI" })
        {
            // These in-scene stage panels start inactive and are separate objects from the prefabs
            // registered under UIPlane.
            hidden(stagePanel(name, canvas.transform));
        }
        btn.zhiguangImage = bossImage("zhiguangImage", canvas.transform);
        btn.xuyueImage = bossImage("xuyueImage", canvas.transform);
        btn.chunyeImage = bossImage("chunyeImage", canvas.transform);
        btn.hideBossPlayer = hidden(obj("hideBossPlayer", canvas.transform));
        btn.showBossPlayer = hidden(obj("showBossPlayer", canvas.transform));

        // Pool sizes: 3 player projectiles, 8 of each eye enemy and 2 of each boss projectile, all
        // pointing at the prefabs made in register.
        ObjectPool pool = obj("ObjectPool").AddComponent<ObjectPool>();
        pool.poolItem = new List<ObjectPoolItem>
        {
            new ObjectPoolItem { objectToPool = playerZidan, countToPool = 3 },
            new ObjectPoolItem { objectToPool = sunEnemy, countToPool = 8 },
            new ObjectPoolItem { objectToPool = moonEnemy, countToPool = 8 },
            new ObjectPoolItem { objectToPool = nightEnemy, countToPool = 8 },
            new ObjectPoolItem { objectToPool = sunZidan, countToPool = 2 },
            new ObjectPoolItem { objectToPool = moonZidan, countToPool = 2 },
            new ObjectPoolItem { objectToPool = nightZidan, countToPool = 2 },
        };

        GameObject env = obj("envCreateControl");
        env.AddComponent<envCreateControl>();
        //出界线在地面下方，跟随主角
        GameObject outScene = tagged(obj("outScene", env.transform, 0, -10), Tags.outScene);
        box(outScene, 60, 1, true);
        outScene.AddComponent<outSceneDie>();

        obj("playSceneManager").AddComponent<playSceneManager>();
    }

    static void thanks()
    {
        GameObject scene = obj("thankScene", obj("Canvas").transform);
        thankScene thank = scene.AddComponent<thankScene>();
        // Exit's Button calls thank.exit directly; Engine.click invokes Button.onClick after the
        // pointer events, so the command click Canvas/thankScene/Exit reaches it.
        obj("Exit", scene.transform).AddComponent<Button>().onClick.AddListener(thank.exit);
    }

    static void storyEnd()
    {
        GameObject scene = obj("storyEnd", obj("Canvas").transform);
        scene.AddComponent<storyEnd>();
        obj("FanHui", scene.transform);
        obj("LiKai", scene.transform);
    }
    #endregion

    #region 界面
    /// <summary>
    /// With no parent the panel is a prefab outside the scene, which gets no messages and no lookup
    /// finds; with a parent it is an ordinary child in the scene being built.
    /// </summary>
    static GameObject panel(string name, Transform parent)
    {
        return parent == null ? Engine.prefab(name) : obj(name, parent);
    }

    static GameObject mainUI(Transform parent)
    {
        GameObject ui = panel("mainUI", parent);
        ui.AddComponent<mainUIBtn>();
        GameObject btn = obj("Btn", ui.transform);
        // Start and End get no Button, so Engine.click can act on them only through EventTrigger
        // components a script adds, such as EventTriggerListener.
        obj("Start", btn.transform);
        obj("End", btn.transform);
        return ui;
    }

    static GameObject chooseUI(Transform parent)
    {
        GameObject ui = panel("chooseUI", parent);
        ui.AddComponent<chooseBtnManager>();
        // Only ChooseBtn starts visible; ShuoMing, GuanKa and PiaoDai are made inactive.
        buttons(obj("ChooseBtn", ui.transform), "Story", "noEnd", "Resum", "Back");
        buttons(hidden(obj("ShuoMing", ui.transform)), "Back");
        buttons(hidden(obj("GuanKa", ui.transform)), "sun", "moon", "night", "Back");
        GameObject piaoDai = hidden(obj("PiaoDai", ui.transform));
        buttons(piaoDai, "Start", "Back");
        // Two colour rows of three choices give six Toggles, each on a child named Toggle, for
        // example PiaoDai/Color01/Red/Toggle.
        foreach (string color in new[] { "Color01", "Color02" })
        {
            GameObject colors = obj(color, piaoDai.transform);
            foreach (string name in new[] { "White", "Red", "Black" })
            {
                obj("Toggle", obj(name, colors.transform).transform).AddComponent<Toggle>();
            }
        }
        return ui;
    }

    static void buttons(GameObject parent, params string[] names)
    {
        foreach (string name in names)
        {
            obj(name, parent.transform).AddComponent<Button>();
        }
    }

    //关卡标题与滚动背景
    static GameObject stagePanel(string name, Transform parent)
    {
        GameObject ui = panel(name, parent);
        GameObject title = obj("title", ui.transform);
        title.AddComponent<Image>();
        title.AddComponent<bossImage>();
        // bg is made with a RectTransform, unlike the objects from obj, and SetParent with false
        // keeps its local values.
        GameObject bg = new GameObject("bg", typeof(RectTransform));
        bg.transform.SetParent(ui.transform, false);
        bg.AddComponent<BGMove>();
        return ui;
    }

    //boss镜头从画面外移向中心
    static bossImageMove bossImage(string name, Transform parent)
    {
        // The image starts 500 units right of its parent.
        return obj(name, parent, 500).AddComponent<bossImageMove>();
    }
    #endregion

    #region 预制体
    static GameObject makePlayer()
    {
        // A 1 by 2 solid box on a non-kinematic body, so the player is moved by physics.
        GameObject go = tagged(Engine.prefab("Player"), Tags.Player);
        body(go, false);
        box(go, 1, 2);
        go.AddComponent<Animator>();
        playerStatesControl states = go.AddComponent<playerStatesControl>();
        go.AddComponent<playerAnimationControl>();
        go.AddComponent<PlayerTriggerEnvent>();
        obj("jumpTrans", go.transform, -0.3f, 0.5f);
        obj("runTrans", go.transform, -0.5f, 0.3f);
        obj("idleTrans", go.transform, -0.3f, 0.6f);
        obj("Spotlight", go.transform, 0, 3);
        Trai trai = obj("Trai", go.transform).AddComponent<Trai>();
        // Two TrailRenderers and three materials, in the order black, red, white.
        trai.render = new[] { trail(trai, "trail01"), trail(trai, "trail02") };
        trai.trailMaterial = new[] { material("black"), material("red"), material("white") };
        GameObject ray = obj("rayText", go.transform);
        // With rayText at the player's origin the probes sit on the edges of the 1 by 2 box: down
        // at y -1 is the bottom, left and right at x -0.5 and 0.5 are the sides.
        states.down = obj("down", ray.transform, 0, -1).transform;
        states.left = obj("left", ray.transform, -0.5f).transform;
        states.right = obj("right", ray.transform, 0.5f).transform;
        states.trailPlayer = trai;
        states.phyPlayerDie = phyPlayerDie;
        return go;
    }

    static TrailRenderer trail(Trai trai, string name)
    {
        TrailRenderer render = obj(name, trai.transform).AddComponent<TrailRenderer>();
        // Each trail lasts 0.05 seconds.
        render.time = 0.05f;
        return render;
    }

    static Material material(string name)
    {
        // Only the name is set, and it is what tells the three materials apart.
        return new Material { name = name };
    }

    //眼球怪：警戒范围、攻击范围和伤害范围
    static GameObject makeEye(string tag)
    {
        GameObject go = tagged(Engine.prefab(tag), tag);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>();
        // The 1 by 1 solid body is kinematic; the three trigger children measure 16 by 6, 3 by 3
        // and 1.2 by 1.2, so the last reaches 0.1 past each side of the body.
        box(go, 1, 1);
        body(go, true);
        go.AddComponent<enemyEyeStateControl>();
        box(obj("runTrigger", go.transform), 16, 6, true).gameObject.AddComponent<RunTrigger>();
        box(obj("attackTrigger", go.transform), 3, 3, true).gameObject.AddComponent<AttackTrigger>();
        box(obj("dieTrigger", go.transform), 1.2f, 1.2f, true).gameObject.AddComponent<dieTrigger>();
        return go;
    }

    static GameObject makeBossZidan(string tag)
    {
        // The prefab takes its name from the tag.
        GameObject go = tagged(Engine.prefab(tag), tag);
        go.AddComponent<SpriteRenderer>();
        box(go, 0.5f, 0.5f, true);
        body(go, true);
        go.AddComponent<hideBoss>();
        return go;
    }

    //普通关卡，宽50，地面顶部在y=0；日关卡用到的1、3、8、7号各放机关
    static GameObject makeSection(int index)
    {
        GameObject go = Engine.prefab("scene" + index.ToString("00"));
        go.AddComponent<envStatesControl>();
        ground(go, 50);
        // enemyCreate sits at (35, 1) and its point 10 further right, at x 45 in the section;
        // hideTrigger at x 55 lies past the 50-wide ground and spans y -5 to 15.
        GameObject enemyCreate = obj("enemyCreate", go.transform, 35, 1);
        obj("point", enemyCreate.transform, 10);
        box(obj("hideTrigger", go.transform, 55, 5), 1, 20, true).gameObject.AddComponent<hideTriggerScene>();
        // Indexes other than 1, 3, 7 and 8 get only the ground, the enemy points and hideTrigger.
        switch (index)
        {
            case 1:
                // The 0.3-high moving floor centred at y 2.35 has its top at y 2.5.
                GameObject floor = solid(obj("moveFloor", go.transform, 12, 2.35f), 4, 0.3f, Tags.Ground);
                floor.AddComponent<moveFloor>().x_Move = true;
                obj("pointTrans", floor.transform, 8);
                obj("flower", go.transform, 5, 4).AddComponent<roate>();
                break;
            case 3:
                GameObject hide = obj("hideFloor", go.transform, 8, 2.35f);
                // hideFloor keeps a disabled SpriteRenderer but still has its solid box.
                hide.AddComponent<SpriteRenderer>().enabled = false;
                solid(hide, 3, 0.3f, Tags.Ground).AddComponent<hideFloor>();
                // The 2.2-high wall centred at y 1.1 stands on the ground top, from y 0 to 2.2.
                solid(obj("wall", go.transform, 20, 1.1f), 1, 2.2f, Tags.Ground);
                break;
            case 8:
                // The 0.5-high ciban centred at y 0.25 likewise rests on the ground, from y 0 to
                // 0.5.
                solid(obj("ciban", go.transform, 20, 0.25f), 1, 0.5f, Tags.Ciban);
                break;
            case 7:
                // The stone hangs at y 10 on a kinematic body; point01 at local y -12 lands at y
                // -2, below the ground top, and the zone at local y -9 is a 2 by 4 trigger
                // spanning y -1 to 3 whose startGunShi gets the stone's gunShi.
                GameObject stone = solid(obj("stone", go.transform, 20, 10), 2, 2, Tags.Ciban);
                body(stone, true);
                gunShi gunshi = stone.AddComponent<gunShi>();
                obj("point01", stone.transform, 0, -12);
                box(obj("zone", stone.transform, 0, -9), 2, 4, true).gameObject.AddComponent<startGunShi>().gunshi = gunshi;
                break;
        }
        return go;
    }

    static GameObject makeStartSection(string name)
    {
        GameObject go = Engine.prefab(name);
        envStatesControl env = go.AddComponent<envStatesControl>();
        ground(go, 50);
        obj("playerCreate", go.transform, 5, 1);
        // startTrail is a 1 by 6 trigger centred at (15, 2), spanning y -1 to 5.
        box(tagged(obj("startTrail", go.transform, 15, 2), Tags.startTrail), 1, 6, true);
        env.isStartScene = true;
        // The section keeps the player prefab, which register fills before this call.
        env.player = player;
        env.houseGo = obj("house", go.transform, 2, 2);
        return go;
    }

    //boss关卡，宽100：入口startBoss，躲避区，boss出生点，结束区
    static GameObject makeBossSection(string name, GameObject boss)
    {
        GameObject go = Engine.prefab(name);
        // boss is a prefab made outside any scene, stored on the section's envStatesControl.
        go.AddComponent<envStatesControl>().boss = boss;
        ground(go, 100);
        obj("bossCreate", go.transform, 35, 1);
        // TheEnd at x 45 starts inactive, tagged dieBoss, as a 2 by 4 trigger.
        box(tagged(hidden(obj("TheEnd", go.transform, 45, 1)), Tags.dieBoss), 2, 4, true);
        GameObject startBoss = tagged(obj("startBoss", go.transform, 10, 5), Tags.startBoss);
        box(startBoss, 2, 10, true);
        // startBoss is a 2 by 10 trigger over y 0 to 10 with a hidden 1-wide solid wall of the
        // same height at its centre; BossWall closes the right end, x 99 to 100 of the 100-wide
        // ground.
        solid(hidden(obj("wall", startBoss.transform)), 1, 10, Tags.Ground);
        solid(hidden(obj("BossWall", go.transform, 99.5f, 5)), 1, 10, Tags.Ground);
        GameObject hide = tagged(obj("hideZone", go.transform, 20, 1.5f), Tags.hideBoss);
        // hideZone spans x 18 to 22 and y 0 to 3.
        box(hide, 4, 3, true);
        hide.AddComponent<bosshide>();
        obj("DiePhy", hide.transform);
        return go;
    }

    static GameObject bossBody(string name, float size)
    {
        GameObject go = Engine.prefab(name);
        go.AddComponent<SpriteRenderer>();
        // A square trigger of the given size on a kinematic body.
        box(go, size, size, true);
        body(go, true);
        return go;
    }

    static GameObject makeSunBoss()
    {
        GameObject go = bossBody("sunBoss", 1.5f);
        go.AddComponent<bossSunStatesControl>();
        go.AddComponent<moveBOSS>();
        obj("firstPoint", go.transform, 0, 0.5f);
        obj("secondPoint", go.transform, 0.5f);
        // sencondGuang and both its rings start inactive, so the rings stay inactive in the
        // hierarchy until both they and their parent are activated.
        GameObject guang = hidden(obj("sencondGuang", go.transform));
        guang.AddComponent<guangQuanStateControl>();
        bossPart(hidden(obj("sunSmall", guang.transform)), 0.4f, 0.4f, Tags.bossSunZidan);
        bossPart(hidden(obj("sunMiddle", guang.transform)), 0.8f, 0.8f, Tags.bossSunZidan);
        // The beam is a flat 1.2 by 0.2 trigger; all three parts share the bossSunZidan tag.
        bossPart(hidden(obj("JiGuang", go.transform)), 1.2f, 0.2f, Tags.bossSunZidan).AddComponent<hideJiguang>();
        return go;
    }

    static GameObject makeMoonBoss()
    {
        GameObject go = bossBody("moonBoss", 1);
        // The boss is scaled by 4, and its children and points below are placed in that scaled
        // local space.
        go.transform.localScale = new Vector3(4, 4, 1);
        go.AddComponent<bossMoonStatesControl>();
        bossmoonMove move = go.AddComponent<bossmoonMove>();
        obj("threeState", go.transform, -1.5f);
        box(tagged(hidden(obj("Trai", go.transform)), Tags.bossMoonZidan), 1, 1, true);
        box(tagged(hidden(obj("jiguang", go.transform)), Tags.bossMoonZidan), 2, 0.1f, true);
        // Two transforms per phase: firstTrans at local (-1, 0) and (1, 0.25), secondTrans at (0,
        // 1) and (1, 1).
        move.firstTrans = new[] { obj("point01", go.transform, -1).transform, obj("point02", go.transform, 1, 0.25f).transform };
        move.secondTrans = new[] { obj("point03", go.transform, 0, 1).transform, obj("point04", go.transform, 1, 1).transform };
        return go;
    }

    static GameObject makeNightBoss()
    {
        GameObject go = bossBody("nightBoss", 2);
        go.AddComponent<bossNightStatesControl>();
        go.AddComponent<bossNightMove>();
        GameObject second = obj("secondState", go.transform);
        obj("ponit01", second.transform, 5);
        obj("ponit02", second.transform, -6);
        GameObject three = obj("threeState", go.transform);
        // Five points from x -8 to 0 in steps of 2, with y alternating 0 and 0.5: i = 1 gives
        // ponit02 at (-6, 0.5). ponit01 and ponit02 also exist under secondState, so a lookup must
        // go through the parent.
        for (int i = 0; i < 5; i++)
        {
            obj("ponit0" + (i + 1), three.transform, -8 + 2 * i, i % 2 * 0.5f);
        }
        return go;
    }

    static GameObject bossPart(GameObject go, float width, float height, string tag)
    {
        go.AddComponent<SpriteRenderer>();
        box(tagged(go, tag), width, height, true);
        return go;
    }
    #endregion

    #region 工具
    static GameObject obj(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // SetParent with false keeps local values; the position is then set in the parent's
            // space, with z always 0.
            go.transform.SetParent(parent, false);
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject hidden(GameObject go)
    {
        // Deactivates the object but returns it, so calls can be chained.
        go.SetActive(false);
        return go;
    }

    static GameObject tagged(GameObject go, string tag)
    {
        go.tag = tag;
        return go;
    }

    static BoxCollider2D box(GameObject go, float width, float height, bool trigger = false)
    {
        BoxCollider2D coll = go.AddComponent<BoxCollider2D>();
        coll.size = new Vector2(width, height);
        // The box is solid unless trigger is true.
        coll.isTrigger = trigger;
        return coll;
    }

    static Rigidbody2D body(GameObject go, bool kinematic)
    {
        Rigidbody2D rig = go.AddComponent<Rigidbody2D>();
        // A kinematic body is moved only by scripts; a dynamic one is moved by physics.
        rig.isKinematic = kinematic;
        return rig;
    }

    //场景中的实体：地面层，可站立或可碰撞
    static GameObject solid(GameObject go, float width, float height, string tag)
    {
        go.layer = LayerMask.NameToLayer("EnvScene");
        box(tagged(go, tag), width, height);
        return go;
    }

    static void ground(GameObject section, float width)
    {
        // Centred at half the width and y -0.5 with height 1, so a width of 50 spans x 0 to 50
        // with its top at y 0.
        solid(obj("ground", section.transform, width / 2, -0.5f), width, 1, Tags.Ground);
    }
    #endregion
}
