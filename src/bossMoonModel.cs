/*
 * Plain data holder for the moon boss's starting health and its phase speeds and timing.
 */
using UnityEngine;

public class bossMoonModel
{
    public float hp = 100;
    public float moveSpeedFirst = 5;
    public float attackSpeed = 3.5f;
    public float zidanSpeed = 5;

    public float timeSecond = 8f;
    public float moveSpeedSecond = 30;
    public float moveSpeedThree = 4;

}
