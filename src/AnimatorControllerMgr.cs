/*
 * Caches which parameters each animator controller declares, and sets a parameter only when the
 * cache says that controller has it. CheckAnimatorParameter must run first: it creates the shared
 * dictionary, scans each controller name hash once, and stores every parameter type under a
 * combined key. The SetAnimatorParameter overloads look that key up and return false instead of
 * writing when it is absent. One group rebuilds the controller hash from the controller name on
 * every call; the other takes the hash CheckAnimatorParameter returned. All state is static and
 * shared by every animator.
 */
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using TrueSync;
using UnityEngine;
using JalveDex;

public static class AnimatorControllerMgr
{

    /// <summary>
    /// Maps controllerNameHash * 1000 + parameterNameHash to the parameter type; stays null until
    /// CheckAnimatorParameter first runs.
    /// </summary>
    static Dictionary<long, AnimatorControllerParameterType> m_pAnimatorParameter;
    /// <summary>
    /// Precomputed parameter name hashes to pass as nName without hashing a string on each call.
    /// </summary>
    public static int m_nstateHash = Animator.StringToHash("state");
    public static int m_nShowEndHash = Animator.StringToHash("ShowEnd");
    public static int m_nStateHash = Animator.StringToHash("State");
    public static int m_nstate1Hash = Animator.StringToHash("state_1");
    public static int m_nstate2Hash = Animator.StringToHash("state_2");
    public static int m_nSpeedHash = Animator.StringToHash("Speed");

    /// <summary>
    /// Returns the controller name hash to pass as nAnimatorKey to the later overloads, or 0 when
    /// there is no animator or controller. A controller hash already in m_pAnimatorNameList is not
    /// scanned again, so controllers with the same name share entries.
    /// </summary>
    public static int CheckAnimatorParameter(this Animator ItemAnimator)
    {
        //只读一次参数NAME
        if (m_pAnimatorParameter == null)
        {
            m_pAnimatorParameter = new Dictionary<long, AnimatorControllerParameterType>();
        }

        if (ItemAnimator == null || ItemAnimator.runtimeAnimatorController == null)
        {
            return 0;
        }
        int nLen = ItemAnimator.parameterCount;
        AnimatorControllerParameter item;
        AnimatorControllerParameter[] szParamter;
        long nKey;
        int nAnimatorKey = Animator.StringToHash(ItemAnimator.runtimeAnimatorController.name);
        szParamter = ItemAnimator.parameters;
        if (m_pAnimatorNameList.IndexOf(nAnimatorKey) == -1)
        {
            m_pAnimatorNameList.Add(nAnimatorKey);
            for (int i = 0; i < nLen; i++)
            {
                item = szParamter[i];
                nKey = GetKey(nAnimatorKey, item.name);
                // Skips keys already present so Add cannot throw on a duplicate.
                if (!m_pAnimatorParameter.TryGetValue(nKey, out AnimatorControllerParameterType nValue))
                {
                    m_pAnimatorParameter.Add(nKey, item.type);
                }
            }
        }
        return nAnimatorKey;
    }
    /// <summary>
    /// Controller name hashes already scanned, searched linearly on each CheckAnimatorParameter
    /// call.
    /// </summary>
    static List<long> m_pAnimatorNameList = new List<long>();

    /// <summary>
    /// Example: controller hash 5 and parameter hash 7 give 5 * 1000 + 7 = 5007; the long
    /// multiplier keeps the product out of int range.
    /// </summary>
    static long GetKey(int nAnimatorHash, string sKey)
    {
        return nAnimatorHash * 1000L + Animator.StringToHash(sKey);
    }

    /// <summary>
    /// Same key as the overload above, but hashes the controller name and takes a parameter hash
    /// that is already computed.
    /// </summary>
    static long GetKey(string sName, int nKey)
    {
        return Animator.StringToHash(sName) * 1000L + nKey;
    }

    /// <summary>
    /// Returns nName itself when the parameter is cached for this controller, else 0, so 0 is the
    /// not-found result every caller tests.
    /// </summary>
    static int IsHave_AnimatorParamete(this Animator animator, int nName)
    {
        if (animator == null || animator.runtimeAnimatorController == null)
        {
            return 0;
        }
        long nKey = GetKey(animator.runtimeAnimatorController.name, nName);
        if (m_pAnimatorParameter.ContainsKey(nKey))
        {
            return nName;
        }
        return 0;
    }
    /// <summary>
    /// Same lookup without touching the animator; the caller supplies the controller hash from
    /// CheckAnimatorParameter.
    /// </summary>
    static int IsHave_AnimatorParamete(int nAnimatorHash, int nName)
    {

        long nKey = nAnimatorHash * 1000L + nName;
        if (m_pAnimatorParameter.ContainsKey(nKey))
        {
            return nName;
        }
        return 0;
    }
    public static bool SetAnimatorParameter(this Animator animator, int nName, int szParam)
    {
        int nKey = IsHave_AnimatorParamete(animator, nName);
        if (nKey == 0)
        {
            return false;
        }
        animator.SetInteger(nKey, szParam);
        return true;
    }
    public static bool SetAnimatorParameter(this Animator animator, int nName, bool szParam)
    {
       int nKey = IsHave_AnimatorParamete(animator, nName);
       if (nKey == 0)
       {
           return false;
       }
       animator.SetBool(nKey ,szParam);
       return true;
    }
    /// <summary>
    /// Trigger form: true fires the trigger, false resets it so a pending fire is cleared.
    /// </summary>
    public static bool SetAnimatorParameter(this Animator animator, int nName, bool szParam, bool IsTrigger)
    {
        int nKey = IsHave_AnimatorParamete(animator, nName);
        if (nKey == 0)
        {
            return false;
        }
        if (szParam)
        {
            animator.SetTrigger(nKey);
        }
        else
        {
            animator.ResetTrigger(nKey);
        }
        return true;
    }

    public static bool SetAnimatorParameter(this Animator animator, int nName, float szParam)
    {
        int nKey = IsHave_AnimatorParamete(animator, nName);
        if (nKey == 0)
        {   
            return false;
        }
        animator.SetFloat(nKey , szParam);
        return true;
    }


    /// <summary>
    /// 以下应对不同动画器的方法，需提供AnimatorHash;
    /// </summary>
    public static bool SetAnimatorParameter(this Animator animator, int nAnimatorKey,  int nName, int szParam)
    {
        // A key of 0 is what CheckAnimatorParameter returns when it had no controller, so it is
        // rejected here.
        if (animator == null || nAnimatorKey == 0)
            return false;
        int nKey = IsHave_AnimatorParamete(nAnimatorKey, nName);
        if (nKey == 0)
        {
            return false;
        }
        animator.SetInteger(nKey, szParam);
        return true;
    }
    public static bool SetAnimatorParameter(this Animator animator, int nAnimatorKey, int nName, bool szParam)
    {
        if (animator == null || nAnimatorKey == 0)
            return false;
        int nKey = IsHave_AnimatorParamete(nAnimatorKey, nName);
        if (nKey == 0)
        {
            return false;
        }
        animator.SetBool(nKey, szParam);
        return true;
    }
    public static bool SetAnimatorParameter(this Animator animator, int nAnimatorKey, int nName, bool szParam, bool IsTrigger)
    {
        if (animator == null || nAnimatorKey == 0)
            return false;
        int nKey = IsHave_AnimatorParamete(nAnimatorKey, nName);
        if (nKey == 0)
        {
            return false;
        }
        if (szParam)
        {
            animator.SetTrigger(nKey);
        }
        else
        {
            animator.ResetTrigger(nKey);
        }
        return true;
    }

    public static bool SetAnimatorParameter(this Animator animator, int nAnimatorKey, int nName, float szParam)
    {
        if (animator == null || nAnimatorKey == 0)
            return false;
        int nKey = IsHave_AnimatorParamete(nAnimatorKey, nName);
        if (nKey == 0)
        {
            return false;
        }
        animator.SetFloat(nKey, szParam);
        return true;
    }

    /// <summary>
    /// Damped form: Unity's SetFloat with dampTime and deltaTime eases the parameter toward szParam
    /// rather than setting it at once, so it is meant to be called every frame with that frame's
    /// time.
    /// </summary>
    public static bool SetAnimatorParameter(this Animator animator, int nAnimatorKey ,int nName, float szParam,float dampTime,float deltaTime)
    {
        if (animator == null || nAnimatorKey == 0)
            return false;
        int nKey = IsHave_AnimatorParamete(nAnimatorKey, nName);
        if (nKey == 0)
        {
            return false;
        }
        animator.SetFloat(nKey, szParam, dampTime, deltaTime);
        return true;
    }
}
