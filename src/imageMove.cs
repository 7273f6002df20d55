/*
 * Scrolls this object in a loop toward a child marker and shows loadStory only in story mode past
 * the sun stage. Build index 3 loads asynchronously 2 seconds after Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class imageMove : MonoBehaviour
{
    Vector3 pointTrans;
    Vector3 selfTrans;

    public float moveSpeed = 100;


    public GameObject loadStory;

    // Use this for initialization
    void Start()
    {
        selfTrans = transform.position;
        // Cached once: the child moves with this object, but the stored point stays fixed.
        pointTrans = transform.Find("pointTrans").position;

        if (gameManager.intance.GameType == gameType.story && gameManager.intance.NowSceneType != sceneType.sun)
        {
            loadStory.SetActive(true);
            
        }
        else
        {
            loadStory.SetActive(false);
        }


        StartCoroutine(loadScene());


    }

    IEnumerator loadScene()
    {
        yield return new WaitForSeconds(2);

        SceneManager.LoadSceneAsync(3);
    }

    // Update is called once per frame
    void Update()
    {


        transform.position = Vector3.MoveTowards(transform.position, pointTrans, moveSpeed * Time.deltaTime);
        // When the object is within 1 unit of the point on x, or past it, it jumps back to its
        // start and the run repeats.
        if (pointTrans.x - transform.position.x < 1)
        {
            transform.position = selfTrans;
        }
    }
}
