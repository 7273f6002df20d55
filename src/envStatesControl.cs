/*
 * Per-segment controller on each instantiated scene prefab. Start sets the segment up by kind. A
 * boss scene (boss assigned) caches its named children. An ordinary scene takes enemies from
 * ObjectPool at its enemyCreate points. The start scene spawns the player and wires the camera,
 * buttons, pool and UI. loadBoss, showBossEnd, startBossScene and endBossScene rely on the
 * children cached in Start, so they must be called after it. reSetScene relies on the enemy list
 * filled there.
 */
using System.Collections.Generic;
using UnityEngine;

public class envStatesControl : MonoBehaviour {
    private sceneType nowSceneType;
    public int sceneIndex;
    public sceneType NowSceneType
    {
        // Write-only. envCreateControl sets it right after Instantiate, which is before Start, so
        // loadEnemy sees the value.
        set
        {
            nowSceneType = value;
        }
    }

    /// <summary>
    /// 是否是初始的场景
    /// </summary>
    public bool isStartScene;
    /// <summary>
    /// 主角
    /// </summary>
    public GameObject player;

    /// <summary>
    /// boss
    /// </summary>
    public GameObject boss;

    /// <summary>
    /// boss创建的位置
    /// </summary>
    Transform bossCreate;

    /// <summary>
    /// boss死亡的区域
    /// </summary>
    public GameObject bossEnd;

    /// <summary>
    /// 房子
    /// </summary>
    public GameObject houseGo;

    /// <summary>
    /// 敌人创建的点
    /// </summary>
    List<Transform> enemyCreateTrans;

    /// <summary>
    /// 储存生成的敌人
    /// </summary>
    List<GameObject> enemyObj;

    /// <summary>
    /// boss场景启动区
    /// </summary>
    GameObject startBoss;

    /// <summary>
    /// 桥
    /// </summary>
    GameObject bossWall;

    public void setTrans(Vector3 trans)
    {
        this.transform.position = trans;
    }
    // Use this for initialization
    void Start () {
		if(boss != null)
        {
            // Child names must match exactly, or Find returns null and the .gameObject access
            // throws.
            bossCreate = this.transform.Find("bossCreate");
            bossEnd = this.transform.Find("TheEnd").gameObject;
            startBoss = this.transform.Find("startBoss").gameObject;
            bossWall = this.transform.Find("BossWall").gameObject;
        }
        if(boss == null && !isStartScene)
        {
            // GetComponentsInChildren also returns the enemyCreate transform itself, first; only
            // its child points spawn enemies.
            enemyCreateTrans = new List<Transform>(this.transform.Find("enemyCreate").GetComponentsInChildren<Transform>());
            enemyCreateTrans.RemoveAt(0);
            enemyObj = new List<GameObject>();
            loadEnemy();
        }
        if (isStartScene)
        {
            // The player is created and placed first; the camera follower, button binding, pool
            // setup and UI follow it.
            var playerGo = Instantiate(player);
            playerGo.transform.position = this.transform.Find("playerCreate").position;
            Camera.main.gameObject.AddComponent<FollowPlayer>();
            playBtnManager.intance.loadPlayer();//找到主角脚本并绑定按钮
            ObjectPool.intance.addObjTolist();
            GameObject.Find("Canvas").GetComponent<canvasControl>().setUIShow(gameManager.intance.NowSceneType);
            // The parent is the envCreateControl object, so this searches that object and every
            // scene under it.
            this.transform.parent.GetComponentInChildren<outSceneDie>().startFollowPlayer = true;
        }

        if (houseGo != null)
        {
            // The house is shown only outside endless mode.
            if (gameManager.intance.GameType == gameType.noEnd)
            {
                houseGo.SetActive(false);
            }
            else
            {
                houseGo.SetActive(true);
            }
        }
    }

    //创建敌人
    void loadEnemy()
    {
        // Each point takes one object from the pool under a tag chosen by scene type. Every
        // spawned enemy is recorded in enemyObj for reSetScene.
        switch (nowSceneType)
        {
            case sceneType.sun:
                foreach (var item in enemyCreateTrans)
                {
                    var enemy = ObjectPool.intance.getObjByTag("sunEnemy");
                    enemy.transform.position = item.position;
                    enemy.SetActive(true);
                    enemyObj.Add(enemy);
                }
                break;
            case sceneType.moon:
                foreach (var item in enemyCreateTrans)
                {
                    var enemy = ObjectPool.intance.getObjByTag("moonEnemy");
                    enemy.transform.position = item.position;
                    enemy.SetActive(true);
                    enemyObj.Add(enemy);
                }
                break;
            case sceneType.night:
                foreach (var item in enemyCreateTrans)
                {
                    var enemy = ObjectPool.intance.getObjByTag("nightEnemy");
                    enemy.transform.position = item.position;
                    enemy.SetActive(true);
                    enemyObj.Add(enemy);
                }
                break;
        }
    }

    public void loadBoss()
    {
        if(boss != null)
        {
            // Instantiated under bossCreate with local coordinates and then zeroed, so the boss
            // sits exactly on bossCreate.
            var bossTemp = Instantiate(boss, bossCreate, false);//boss生成
            bossTemp.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// 显示boss结束框
    /// </summary>
    public void showBossEnd()
    {
        // The end area appears only for a boss scene in story mode.
        if(boss != null && gameManager.intance.GameType == gameType.story)
        {
            bossEnd.SetActive(true);
        }
    }
	
    public void reSetScene()
    {
        if(!isStartScene && boss == null)
        {
            // Every enemy still active is sent to die, which fades it out; then the list reference
            // is dropped.
            foreach(var item in enemyObj)
            {
                if(item.activeInHierarchy && item != null)
                {
                    item.GetComponent<enemyEyeStateControl>().changeState(enemyState.die);
                }
            }
            enemyObj = null;
        }
    }

    /// <summary>
    /// 当触碰到该区域的时候，桥移动显示，其他区域的敌人消失等
    /// </summary>
    public void startBossScene()
    {
        // Makes startBoss a solid collider and shows its wall. In endless mode it also shows the
        // bridge wall.
        startBoss.GetComponent<Collider2D>().isTrigger = false;
        startBoss.transform.Find("wall").gameObject.SetActive(true);
        if(gameManager.intance.GameType == gameType.noEnd)
        {
            bossWall.SetActive(true);
        }
    }

    /// <summary>
    /// 当boss死亡的时候此区域恢复原样
    /// </summary>
    public void endBossScene()
    {
        // Exact reverse of startBossScene: the trigger comes back, the wall hides, and in endless
        // mode the bridge wall hides.
        startBoss.GetComponent<Collider2D>().isTrigger = true;
        startBoss.transform.Find("wall").gameObject.SetActive(false);
        if (gameManager.intance.GameType == gameType.noEnd)
        {
            bossWall.SetActive(false);
        }
    }
}
