/*
 * String constants for GameObject tags, compared with == against collider tags; each value must
 * match a tag defined in the project exactly, case included.
 */
using UnityEngine;

public class Tags
{
    public const string Ground = "Ground";
    public const string Player = "Player";
    public const string Ciban = "Ciban";
    public const string envScene = "envScene";
    public const string startTrail = "startTrail";

    /// <summary>
    /// Colliding with any of these kills the player unless playerAlive is set.
    /// </summary>
    public const string nightEnemy = "nightEnemy";
    public const string sunEnemy = "sunEnemy";
    public const string moonEnemy = "moonEnemy";

    public const string bossSun = "bossSun";
    public const string bossMoon = "bossMoon";
    public const string bossNight = "bossNight";

    /// <summary>
    /// Player triggers with the three boss tags here cause a death.
    /// </summary>
    public const string bossSunZidan = "bossSunZidan";
    public const string bossMoonZidan = "bossMoonZidan";
    public const string bossNightZidan = "bossNightZidan";
    public const string playerZidan = "playerZidan";

    public const string hideBoss = "hideBoss";
    public const string outScene = "outScene";
    public const string startBoss = "startBoss";
    public const string dieBoss = "dieBoss";


}
