/*
 * Declares a control mode choice and the colour palettes for bullets and enemies, where most
 * bullet hues have a second shade variant.
 */
using UnityEngine;
using Shooting;
public enum AICtrlMode
{
    PressCMelretorCtrl,
    PressCPlayerCtrl
}
public enum BulletColorType
{
    Grey,
    Red,
    Red2,
    Violet,
    Violet2,
    Blue,
    Blue2,
    Cyan,
    Cyan2,
    Green,
    Green2,
    YellowGreen,
    Yellow,
    Yellow2,
    Orange,
    White,
    Black
}

public enum EnemyColorType
{
    White,
    Red,
    Violet,
    Blue,
    Cyan,
    Green,
    YellowGreen,
    Yellow,
    Orange
}
