/*
 * Connects two child buttons to scene loading and quitting. Start finds both buttons under Btn and
 * registers their click handlers through EventTriggerListener.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainUIBtn : MonoBehaviour
{

    private GameObject startBtn;
    private GameObject exitBtn;
    // Start is called before the first frame update
    private void Start()
    {
        startBtn = transform.Find("Btn/Start").gameObject;
        exitBtn = transform.Find("Btn/End").gameObject;

        EventTriggerListener.Get(startBtn).onClick = start;
        EventTriggerListener.Get(exitBtn).onClick = exit;
    }

    private void start(GameObject go)
    {
        // Loads by build index, so the scene at index 1 depends on build order.
        SceneManager.LoadScene(1);
    }

    private void exit(GameObject go)
    {
        Application.Quit();
    }
}
