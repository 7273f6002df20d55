/*
 * Builds a level as a row of scene prefabs loaded from Resources/ScenePrefabs, placed 50 units
 * apart along x starting at x = 50. Awake numbers the loaded prefabs 1..N in load order. loadScene
 * places a start scene, then either a fixed story sequence ending in a boss scene or five random
 * scenes for endless mode. In endless mode every eighth random scene also adds a boss scene. The
 * last six prefabs in the list are reserved: three start scenes and three boss scenes, picked by
 * scene type.
 */
using System.Collections.Generic;
using UnityEngine;

public class envCreateControl : MonoBehaviour {
    public static envCreateControl intance;
    int sceneIndex = 1;

    private Vector3 starTrans = new Vector3(50,0,0);

    /// <summary>
    /// 场景哪个随机数区间
    /// </summary>
    int randomSceneIndex;
    private List<envStatesControl> envScenePrefabList = new List<envStatesControl>();

    int createNum;
    private void Awake()
    {
        intance = this;
        loadSceneByResouse();
    }

    void loadSceneByResouse()
    {
        envScenePrefabList = new List<envStatesControl>(Resources.LoadAll<envStatesControl>("ScenePrefabs"));
        for(int i = 0; i < envScenePrefabList.Count; i++)
        {
            // Writes sceneIndex onto the loaded prefabs, so every instantiated copy carries the
            // same number.
            envScenePrefabList[i].sceneIndex = sceneIndex;
            sceneIndex ++;
        }
    }

    /// <summary>
    /// 当加载某一关的时候
    /// </summary>
    /// <param name="gametype"></param>
    /// <param name="type"></param>
    public void loadScene(gameType gametype,sceneType type)
    {
        loadStartScene(type);
        switch (gametype)
        {
            case gameType.story:
                createScenePrefabStory(type);
                break;
            case gameType.noEnd:
                for (int i = 0; i < 5; i++)
                {
                    createScenePrefabNoEnd();
                }
                break;
        }
    }

    /// <summary>
    /// 当进入无尽模式的时候
    /// </summary>
    public void createScenePrefabNoEnd()
    {
        loadSceneRandom();
        createNum ++;
        // createNum counts all random scenes, so a boss scene follows the 8th, the 16th and so on;
        // e.g. after the five initial scenes, three more calls bring the first boss.
        if(createNum % 8 == 0)
        {
            // The boss type comes from gameManager's current scene type, not from any argument.
            loadBossScene(gameManager.intance.NowSceneType);
        }
    }

    /// <summary>
    /// 在进入故事模式的时候
    /// </summary>
    /// <param name="type"></param>
    void createScenePrefabStory(sceneType type)
    {
        switch (type)
        {
            case sceneType.sun:
                loadSceneRandom(1);
                loadSceneRandom(3);
                loadSceneRandom(8);
                loadSceneRandom(7);
                break;
            case sceneType.moon:
                loadSceneRandom(1);
                loadSceneRandom(4);
                loadSceneRandom(9);
                loadSceneRandom(6);
                break;
            case sceneType.night:
                loadSceneRandom(1);
                loadSceneRandom(5);
                loadSceneRandom(6);
                loadSceneRandom(11);
                break;
        }
        loadBossScene(type);
    }

    void loadSceneRandom()
    {
        // Range(1, Count - 5) excludes its maximum, so the index runs from 1 to Count - 6, which
        // covers exactly the non-reserved prefabs; e.g. with 20 prefabs, 1 to 14.
        var index = UnityEngine.Random.Range(1, envScenePrefabList.Count - 5);
        loadSceneByIndex(index);
    }

    void loadSceneRandom(int i)
    {
        loadSceneByIndex(i);
    }

    void loadSceneByIndex(int index)
    {
        for (int i = 0; i < envScenePrefabList.Count;i ++)
        {
            // Matches by sceneIndex, not by list position. If nothing matches, nothing spawns, but
            // starTrans still advances and leaves a 50-unit gap.
            if(envScenePrefabList[i].sceneIndex == index)
            {
                var go = Instantiate(envScenePrefabList[i],this.transform);
                // The scene type must be set before the copy's Start runs, because loadEnemy reads
                // it there to choose the enemy tag.
                go.NowSceneType = gameManager.intance.NowSceneType;//设置到自己场景的type
                go.setTrans(starTrans);
            }
        }
        // Each ordinary scene takes one 50-unit slot.
        starTrans += new Vector3(50,0,0);
    }

    /// <summary>
    /// 当进入第一个场景的时候
    /// </summary>
    /// <param name="type"></param>
    void loadStartScene(sceneType type)
    {
        switch (type)
        {
            case sceneType.sun:
                // Start scenes are at Count - 1 for sun, Count - 2 for night and Count - 3 for
                // moon.
                var go = Instantiate(envScenePrefabList[(envScenePrefabList.Count)-1], this.transform);
                go.setTrans(starTrans);
                break;
            case sceneType.moon:
                var go1 = Instantiate(envScenePrefabList[(envScenePrefabList.Count)-3], this.transform);
                go1.setTrans(starTrans);
                break;
            case sceneType.night:
                var go2 = Instantiate(envScenePrefabList[(envScenePrefabList.Count)-2], this.transform);
                go2.setTrans(starTrans);
                break;
        }
        starTrans += new Vector3(50, 0, 0);
    }

    /// <summary>
    /// 当进入boss关卡的时候
    /// </summary>
    /// <param name="type"></param>
    void loadBossScene(sceneType type)
    {
        switch (type)
        {
            case sceneType.sun:
                // Boss scenes are at Count - 4 for sun, Count - 5 for night and Count - 6 for
                // moon.
                var go = Instantiate(envScenePrefabList[(envScenePrefabList.Count) - 4], this.transform);
                go.setTrans(starTrans);
                break;
            case sceneType.moon:
                var go1 = Instantiate(envScenePrefabList[(envScenePrefabList.Count) - 6], this.transform);
                go1.setTrans(starTrans);
                break;
            case sceneType.night:
                var go2 = Instantiate(envScenePrefabList[(envScenePrefabList.Count) - 5], this.transform);
                go2.setTrans(starTrans);
                break;
        }
        // A boss scene takes a double slot, so the next scene begins 100 units further on.
        starTrans += new Vector3(100, 0, 0);
    }
}
