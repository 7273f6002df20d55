/*
 * Cycles a hazard. For hideTimer seconds the DiePhy child is off. Then the box collider is enabled
 * and DiePhy is shown for showTimer seconds, after which the collider is disabled again.
 */
using UnityEngine;

public class bosshide : MonoBehaviour
{
    private float time;
	private bool isShow;
    private GameObject phyGo;
    private BoxCollider2D coll;
    public float showTimer = 5;
    public float hideTimer = 10;

	void Start () {
        coll = GetComponent<BoxCollider2D>();
        phyGo = transform.Find("DiePhy").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
        // Starts in the hidden branch since isShow is false, so with the defaults the first show
        // comes after 10 seconds.
        if (isShow)
        {
            time += Time.deltaTime;
            phyGo.SetActive(true);
            if (time >= showTimer)
            {
                coll.enabled = false;
                time = 0;
                isShow = false;
            }
        }
        else
        {
            time += Time.deltaTime;
            phyGo.SetActive(false);
            if (time >= hideTimer)
            {
                coll.enabled = true;
                time = 0;
                isShow = true;
            }
        }
	}
}
