/*
 * Start finds the FanHui and LiKai children and registers their clicks. FanHui loads build-index
 * scene 1, and LiKai loads scene 4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class storyEnd : MonoBehaviour
{
    private GameObject fanHuiBtn;
    private GameObject liKaiBtn;
    // Start is called before the first frame update
    private void Start()
    {
        fanHuiBtn = transform.Find("FanHui").gameObject;
        liKaiBtn = transform.Find("LiKai").gameObject;

        EventTriggerListener.Get(fanHuiBtn).onClick = fanhui;
        EventTriggerListener.Get(liKaiBtn).onClick = likai;
    }

    private void likai(GameObject go)
    {
        // The scene is loaded by build index, so reordering the build scene list changes where
        // this leads.
        SceneManager.LoadScene(4);
    }

    private void fanhui(GameObject go)
    {
        SceneManager.LoadScene(1);
    }
}
