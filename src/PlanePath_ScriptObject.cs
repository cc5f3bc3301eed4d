/*
 * Serializable asset holding path points as four-component vectors, starting with four zero
 * points, a description and a loop flag.
 */
using System;
using BehaviorDesigner.Runtime.Tasks;
using TrueSync;
using UnityEngine;
using JalveDex;

[Serializable]
public class PlanePath_ScriptObject : ScriptableObject
{
    public Vector4[] m_szPoints = {new Vector4(), new Vector4(), new Vector4(), new Vector4()};
    public string m_Discription = "none";
    public bool loop = false;
}
