/*
 * Declares game-wide enums for game type, THF_Achi entries, selectable planes, interface language,
 * difficulty and RoadFlag. Member order sets each underlying int, starting from 0.
 */
using System.Xml.Serialization;
using UnityEngine;
using static Shooting.GlobalDataPackage;

public enum GameType
{
    BarrageMusical,
    ProjectMelretor,
    Touhou
}

public enum THF_Achi
{
    THF_EnterTheGame,
    THF_BeatTheBoss,
    THF_NoContinueClear,
    THF_TouchCat,
    THF_NMNB,
}

public enum MyPlaneFullName
{
    PlaneA,
    Melretor,
    AyaA,
    MistyZ,
    MistyA,
    MistyB,
    MistyC,
    Reimu,
    Marisa,
}

public enum Language
{
    SCN,
    EN,
    JP
}
public enum DifficultLevel
{
    Easy,
    Normal,
    Hard,
    Lunatic,
    Ultra,
    Extra,
}
public enum RoadFlag
{
    A,//普通开局
    B,//头目战
    C,//回达
}
