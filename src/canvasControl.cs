/*
 * Finds three child panels by name at Start and turns on the one that matches a scene type.
 */
using UnityEngine;

public class canvasControl : MonoBehaviour
{
    GameObject zhiGuangUI;
    GameObject xuYueUI;
    GameObject chunYeUI;

    // Use this for initialization
    void Start()
    {
        zhiGuangUI = transform.Find("zhiGuangUI").gameObject;
        xuYueUI = transform.Find("xuYueUI").gameObject;
        chunYeUI = transform.Find("chunYeUI").gameObject;
    }

    public void setUIShow(sceneType type)
    {
        // This only activates; no panel is turned off here, and a call before Start throws because
        // the fields are still null.
        switch (type)
        {
            case sceneType.sun:
                zhiGuangUI.SetActive(true);
                break;
            case sceneType.moon:
                xuYueUI.SetActive(true);
                break;
            case sceneType.night:
                chunYeUI.SetActive(true);
                break;

        }




    }



}
