/*
 * Serializable holder for a list of string IDs stored locally.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class LocalUserData
{
    public List<string> Items;//关卡id列表
}
