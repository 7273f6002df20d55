using UnityEngine;

public class gunShi : MonoBehaviour {

    /// <summary>
    /// 石头的消失点
    /// </summary>
    Vector2 pointDisappear;
    Vector3 selfTrans;

    /// <summary>
    /// 是否开始滚动
    /// </summary>
    public bool startGunShi;
	// Use this for initialization
	void Start () {
        // The stone vanishes once within 3.5 units of the child point01, measured on x and y.
        pointDisappear = transform.Find("point01").position;
        selfTrans = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        if (startGunShi)
        {
            // The stone stays kinematic until started, then falls and rolls under physics.
            GetComponent<Rigidbody2D>().isKinematic = false;
        }
		if(Vector2.Distance(transform.position,pointDisappear) < 3.5f)
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 恢复初始状态
    /// </summary>
    private void OnDisable()
    {
        // Reset on disable, so a reused stone starts at its spawn point and waits again.
        this.transform.position = selfTrans;
        startGunShi = false;
        GetComponent<Rigidbody2D>().isKinematic = true;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }
}
