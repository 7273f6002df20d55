/*
 * Pooled projectile. Each activation records its start point and takes its direction from the
 * player's facing. Every frame it spins, moves sideways in world space and deactivates itself once
 * it is farther than moveDis from the start, which frees it in the pool.
 */
using UnityEngine;
//飞镖类：当播放器按下攻击键的时候执行的方法，生成对象方向与Player对象方向一致。
//向following方向移动，并旋转，当离开生成位置超过移动距离的时候物体消失。
/// <summary>
/// 飞镖类，拖尾播放器播放，根据player目前的方向，向前移动，并旋转
/// </summary>
public class feibiaoPlayer : MonoBehaviour
{
    private bool isRight;//是否向右移动
    private Vector3 selfTrans;//自身位置
    public float roateSpeed = 5;//旋转速度
    public float moveSpeed = 10;//移动速度
    public float moveDis = 15;//移动距离

    void OnEnable()
    {
        // This is the quaternion's y component: it is 0 with no yaw (facing right) and nonzero
        // after the player is flipped around y.
        if(playerStatesControl.intance.transform.rotation.y==0)
        {
            isRight = true;
        }
        else
        {
            isRight = false;
        }
        // Reset on every activation, so each reuse measures its distance from its new spawn point.
        selfTrans = this.transform.position;
    }

    void Start()
    {
        
    }
    void Update()
    {
        // Rotates roateSpeed degrees per frame without deltaTime, so the spin rate follows the
        // frame rate.
        transform.Rotate(Vector3.forward,roateSpeed);//飞镖自旋转
        //根据朝向移动物体
        if(isRight)
        {
            transform.Translate(Vector2.right * Time.deltaTime*moveSpeed,Space.World);
        }
        else
        {
            transform.Translate(-Vector2.right*Time.deltaTime*moveSpeed,Space.World);
        }
        //当飞镖超出移动距离的时候，隐藏该对象
        if(Mathf.Abs(Vector3.Distance(transform.position,selfTrans) )>moveDis )
        {
            gameObject.SetActive(false);
        }
    }
}
