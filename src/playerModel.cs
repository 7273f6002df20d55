using UnityEngine;
//角色实体模型类
//角色的基本数据模型。
public class playerModel
{
   public float moveSpeed = 16;//水平移动移动速度
   public float jumpSpeed = 5;//垂直跳跃速度
   /// <summary>
   /// Seconds between throws; both the attack state's duration and the button cooldown read it.
   /// </summary>
   public float attackSpeed =0.5f;//攻击间隔时间
}
