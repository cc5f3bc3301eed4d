/*
 * Holds small enums and an empty e_ResPath class. LogLevel bits combine, so Error | Warn is 0x12,
 * and WriteLogType uses powers of two from 2 to 131072 without [Flags].
 */
using UnityEngine;
using System;

public class e_ResPath
{
}
 
public enum e_Direction
{
    Horizontal,
    Vertical
}

public enum enum_BuffWork
{
    work = 0,
    suspend = 1,
}

[Flags]
public enum LogLevel
{
    Fatal = 0x01,
    Error = 0x02,
    ErrorLogic = 0x04,
    ErrorData = 0x08,
    Warn = 0x10,
    Info = 0x20,
}

public enum WriteLogType
{
    AI = 2,
    Parnter = 4,
    Weapon = 8,
    PartnerCamera = 16,
    sq = 32,
    Skill = 64,
    Hp = 128,
    Fight = 256,
    Yh = 512,
    Ln = 1024,
    TsRay = 2048,
    DamgeBox = 4096,
    Hurt = 8192,
    Building = 16384,
    RayTest = 32768,
    NavMeshTest = 65536,
    AIStepMove = 131072,
}
