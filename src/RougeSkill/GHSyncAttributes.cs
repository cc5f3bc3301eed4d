using System;

namespace JalveDex
{
    /// <summary>
    /// Marks a class whose synced fields are written by hand in the GH sync style (OnSerializeAll/Delta).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class GHSyncObjectAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a synced field; the flag says whether a change hook is called on the client.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class GHSyncVarAttribute : Attribute
    {
        public bool hook;
        public GHSyncVarAttribute(bool hook = false) { this.hook = hook; }
    }

    /// <summary>
    /// Marks a synced list field; the flag says whether its items are synced objects themselves.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class GHSyncListAttribute : Attribute
    {
        public bool isObjectList;
        public GHSyncListAttribute(bool isObjectList = false) { this.isObjectList = isObjectList; }
    }
}
