/*
 * Lets a loader take a completion callback and report whether loading has finished.
 */
using UnityEngine;
using System;
using proto;
using conf;
public interface ILoadCallback
{
    void SetLoadCompleteCallBack(Action callback);
    bool IsLoadCompleted();
}
