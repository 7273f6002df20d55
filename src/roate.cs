using UnityEngine;

public class roate : MonoBehaviour
{


    private Transform Weizhi;
    public float Roate = 20.0f;

    // Use this for initialization
    void Start()
    {
        Weizhi = transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Degrees per frame about −z, so the speed depends on the frame rate.
        Weizhi.Rotate(Vector3.back, Roate);
    }
}
