/*
 * Holds the night boss's starting health, first-phase attack interval and second-phase move speed.
 */
using UnityEngine;

class bossNightModel{
    public float hp = 100;
    public float firstAttackSpeed = 3.5f;
    public float secondMoveSpeed = 5;
}
