/*
 * Moves the moon boss according to nowState, which is set from outside. In first it walks between
 * random points copied from the firstTrans markers. In second it alternates between charging at
 * the player's sampled position and returning to a random secondTrans point. In three it spins
 * while shuttling between its starting position and the child "threeState". In die it stays still.
 * Marker positions are copied in Awake, and speeds are read from bossMoonStatesControl in Start.
 * Every move goes through floorMove, which reports arrival within 0.1 units.
 */
using System;
using UnityEngine;

/// <summary>
/// 月亮的移动，boss地板地图的移动
/// </summary>
public class bossmoonMove : MonoBehaviour {
    #region 地板
    /// <summary>
    /// 实例
    /// </summary>
    public static bossmoonMove intance;
    /// <summary>
    /// 两个地板的点位置
    /// </summary>
    public Transform[] firstTrans, secondTrans;
    /// <summary>
    /// 获得到的两个地板的点的位置
    /// </summary>
    Vector3[] pointTransFirst, pointTransSecond;
    #endregion

    /// <summary>
    /// 当前的星球移动的方向
    /// </summary>
    Vector3 selfTrans, pointThree;

    /// <summary>
    /// 获得到的一阶段的速度
    /// </summary>
    float moveSpeedFirst, moveSpeedSecond, moveSpeedThree;
    /// <summary>
    /// 第一个和第三个阶段是否获得了点
    /// </summary>
    bool getPoint;

    /// <summary>
    /// boss的状态
    /// </summary>
    public bossMoonState nowState;

    /// <summary>
    /// 当角度为第二个阶段的时候
    /// </summary>
    bool getPlayer;

    /// <summary>
    /// 记录当前是否追踪的主角
    /// </summary>
    int index;

    /// <summary>
    /// 控制星球的移动，方向是自己原始点与三阶段的移动
    /// </summary>
    bool isSelf, isPoint;

    // Use this for initialization
    void Awake () {
        // Other scripts reach this component through intance; it holds whichever instance ran
        // Awake last.
        intance = this;
		saveVector3TransFirst();
        saveVector3TransSecond();
    }

    /// <summary>
    /// 存储第一个地板的点的位置
    /// </summary>
    void saveVector3TransFirst()
    {
        // Positions are copied once, so moving the marker transforms later does not change the
        // targets.
        pointTransFirst = new Vector3[firstTrans.Length];
        for (int i = 0; i < pointTransFirst.Length; i++)
        {
            pointTransFirst[i] = firstTrans[i].position;
        }
    }

    /// <summary>
    /// 存储第二个地板的点的位置
    /// </summary>
    void saveVector3TransSecond()
    {
        pointTransSecond = new Vector3[secondTrans.Length];
        for (int i = 0; i < pointTransSecond.Length; i++)
        {
            pointTransSecond[i] = secondTrans[i].position;
        }
    }

    private void Start()
    {
        moveSpeedFirst = bossMoonStatesControl.intance.firstMoveSpeed;
        moveSpeedSecond = bossMoonStatesControl.intance.SecondMoveSpeed;
        moveSpeedThree = bossMoonStatesControl.intance.ThreeMoveSpeed;
        selfTrans = transform.position;
        pointThree = transform.Find("threeState").position;
    }
    // Update is called once per frame
    void Update () {
        despossStates(nowState);
    }

    /// <summary>
    /// 根据当前的状态，更新地图的移动
    /// </summary>
    /// <param name="state"></param>
    private void despossStates(bossMoonState state)
    {
        switch (state)
        {
            case bossMoonState.first:
                updateTransFirst(pointTransFirst, moveSpeedFirst);
                break;
            case bossMoonState.second:
                updateTransSecond();
                break;
            case bossMoonState.three:
                updateTransThree();
                break;
            case bossMoonState.die:
                updateTransDie();
                break;
        }
    }

    /// <summary>
    /// 当第一个阶段的时候月亮运动的状态
    /// </summary>
    /// <param name="points"></param>
    /// <param name="speed"></param>
    void updateTransFirst(Vector3[] points,float speed)
    {
        // A new random target is drawn only after the previous one has been reached, because
        // getPoint is cleared on arrival.
        if (!getPoint)
        {
            point = getPointTrans(points);
            getPoint = true;
        }
        // A target equal to Vector3.zero is never moved to.
        if (point != Vector3.zero && !floorMove(point, speed))
        {
            getPoint = false;
        }
    }

    Vector3 point = Vector3.zero;

    bool getUp = true;

    Vector3 pointSecond = Vector3.zero;

    /// <summary>
    /// 月亮第二阶段的时候
    /// </summary>
    void updateTransSecond()
    {
        // getUp and getPlayer form a two-leg cycle. Index 0 marks the charge toward the player's
        // position, sampled once per leg, and index 1 marks the return to a random secondTrans
        // point.
        if (!getPlayer && getUp)
        {
            pointSecond = playerStatesControl.intance.transform.position;
            index = 0;
            getUp = false;
        }
        if (getPlayer && !getUp)
        {
            pointSecond = getPointTrans(pointTransSecond);
            index = 1;
            getPlayer = false;
        }
        // Arriving on the player leg sets getPlayer, so the next frame picks a floor point.
        // Arriving on the floor leg sets getUp, so the next frame samples the player again.
        if (!getPlayer && !getUp && !floorMove(pointSecond, moveSpeedSecond))
        {
            if (index == 0)
            {
                getPlayer = true;
            }
            if (index == 1)
            {
                getUp = true;
            }
        }
    }

    void updateTransThree()
    {
        // Spins 20 degrees per second around z for as long as the third state lasts.
        transform.Rotate(Vector3.forward, 20 * Time.deltaTime); 
        // Until the first arrival, both legs run in the same frame. After that, reaching
        // pointThree sets isSelf, so only the return to selfTrans runs; reaching selfTrans sets
        // isPoint, so only the move to pointThree runs.
        if(!isSelf && !floorMove(pointThree, moveSpeedThree))
        {
            isSelf = true;
            isPoint = false;
        }
        if(!isPoint && !floorMove(selfTrans, moveSpeedThree))
        {
            isSelf = false;
            isPoint = true;
        }
    }

    void updateTransDie()
    {
        
    }

    /// <summary>
    /// 移动的状态
    /// </summary>
    /// <param name="point"></param>
    /// <param name="speed"></param>
    /// <returns></returns>
    bool floorMove(Vector3 point, float speed)
    {
        // Steps at most speed * deltaTime and returns false once within 0.1 units; e.g. speed 5 at
        // 0.02 s moves 0.1 per frame.
        transform.position = Vector3.MoveTowards(transform.position, point, speed * Time.deltaTime);
        if (Mathf.Abs(Vector3.Distance(transform.position, point)) < 0.1f)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 获得到点的位置
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    Vector3 getPointTrans(Vector3[] point)
    {
        // Range with int bounds excludes the maximum, so every element can be chosen. An empty
        // array makes the indexing throw.
        var index = UnityEngine.Random.Range(0, point.Length);
        return point[index];
    }
}
