/*
 * Declares shared enums for states, audio, scenes, UI panels and game modes. Their values are
 * implicit, starting at zero in declaration order.
 */
using UnityEngine;

public enum playerState
{
    idle,
    run,
    jump,
    attack,
    slide,
    die,
}

public enum enemyState
{
    /// <summary>
    /// Because none is the first member, it has value 0, so a default enemyState is none rather
    /// than idle.
    /// </summary>
    none,
    idle,
    run,
    attack,
    die,
}

public enum bossSunState
{
    first,
    second,
    three,
    die,
}

public enum bossMoonState
{
    first,
    second,
    three,
    die,
}


public enum bossNightState
{
    first,
    second,
    three,
    die,
}


public enum audioType
{
    bossBg,
    Bg,
    enemyDie,
    playerDie,
    playerJump,
    playerDoubleJump,
    playerZidan
}

public enum sceneType
{
    sun,
    moon,
    night
}

public enum guangQuanState
{
    small,
    big
}

public enum UIPlaneType
{
    welcomeUI,
    mainUI,
    zhiGuangUI,
    xuYueUI,
    chunYeUI,
    chooseUI,
    playUI,
    scoreUI,
    thankUI,
}

public enum gameType
{
    story,
    noEnd,
}
