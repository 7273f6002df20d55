/*
 * Singleton that loads UI prefabs from Resources/UIPlane under the enum names of UIPlaneType and
 * spawns copies of them under the scene object named Canvas. Awake sets the instance and an empty
 * dictionary, and Start fills it, so showUIPlane works only after this Start has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager : MonoBehaviour
{
    public static UIManager intance;
    Dictionary<UIPlaneType, GameObject> uiPlaneDict;
    Transform canvans;

    void Awake()
    {
        intance = this;
        uiPlaneDict = new Dictionary<UIPlaneType, GameObject>();

    }

    void Start()
    {
        loadUIPlaneByRes();
        canvans = GameObject.Find("Canvas").transform;
    }

    void loadUIPlaneByRes()
    {
        // Resources.Load gives null for a missing prefab, and that null is still stored.
        GameObject mainUI = Resources.Load<GameObject>("UIPlane/" + UIPlaneType.mainUI.ToString());
        uiPlaneDict.Add(UIPlaneType.mainUI, mainUI);

        GameObject zhiguangUI = Resources.Load<GameObject>("UIPlane/" + UIPlaneType.zhiGuangUI.ToString());
        uiPlaneDict.Add(UIPlaneType.zhiGuangUI, zhiguangUI);

        GameObject xuyueUI = Resources.Load<GameObject>("UIPlane/" + UIPlaneType.xuYueUI.ToString());
        uiPlaneDict.Add(UIPlaneType.xuYueUI, xuyueUI);

        GameObject chunyeUI = Resources.Load<GameObject>("UIPlane/" + UIPlaneType.chunYeUI.ToString());
        uiPlaneDict.Add(UIPlaneType.chunYeUI, chunyeUI);

        GameObject chooseUI = Resources.Load<GameObject>("UIPlane/" + UIPlaneType.chooseUI.ToString());
        uiPlaneDict.Add(UIPlaneType.chooseUI, chooseUI);
    }

    //展示UI
    public void showUIPlane(UIPlaneType uiType)
    {
        // A new copy is made on every call; a type that was never loaded throws
        // KeyNotFoundException.
        GameObject go = Instantiate(uiPlaneDict[uiType]);
        go.transform.SetParent(canvans);
        go.transform.localPosition = Vector3.zero;
    }

    

}
