/*
 * Persistent singleton that holds the chosen scene type, game mode and two trail indices.
 * Play-scene scripts read these through its properties when they start.
 */
using UnityEngine;

//游戏总管理，包括当前场景的类型，关卡数，跳转等，可以说是贯穿全局的管理器
public class gameManager : MonoBehaviour
{
    public static gameManager intance;//单例
    sceneType nowSceneType;//当前场景枚举
    gameType nowType;//游戏类型
    public int firstTrail;
    public int secondTrail;

    //两个属性，一个获取当下场景类型
    public sceneType NowSceneType
    { get{return nowSceneType;} set{nowSceneType = value;} }

    public gameType GameType
    { get{return nowType;} set{nowType = value;} }

    void Awake()
    {
        intance = this;
    }

    void Start()
    {
        // Keeps these selections alive when later scenes load.
        DontDestroyOnLoad(this);
    }
}
