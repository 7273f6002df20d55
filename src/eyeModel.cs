using UnityEngine;

/// <summary>
/// 这是眼球怪的数据类
/// </summary>
public class eyeModel {

    /// <summary>
    /// 眼球怪的奔跑状态距离
    /// </summary>
    public float runDis = 25.0f;

    /// <summary>
    /// 眼球怪的奔跑状态速度
    /// </summary>
    public float runSpeed = 8;

    /// <summary>
    /// 眼球怪的攻击时间
    /// </summary>
    public float attackTimer = 1;
}
