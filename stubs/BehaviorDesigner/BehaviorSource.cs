// Stands in for the BehaviorDesigner asset's BehaviorSource: one tree's tasks and its named variables. The asset
// keeps a tree serialized in a ScriptableObject; here a tree is a JSON file (see JSONDeserialization) read by
// FromJson, each call giving a new set of task instances for one unit.
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime
{
    public partial class BehaviorSource
    {
        public string behaviorName;
        public Task RootTask;

        readonly Dictionary<string, SharedVariable> m_Variables = new Dictionary<string, SharedVariable>();

        public static BehaviorSource FromJson(string behaviorName, string json)
        {
            var source = new BehaviorSource { behaviorName = behaviorName };
            JSONDeserialization.Load(json, source);
            return source;
        }

        public SharedVariable GetVariable(string name)
        {
            return name != null && m_Variables.TryGetValue(name, out SharedVariable variable) ? variable : null;
        }

        /// <summary>
        /// Sets a tree variable: the value goes into the instance the tasks already share, so they all see it; a name
        /// the tree doesn't have yet is added.
        /// </summary>
        public void SetVariable(string name, SharedVariable item)
        {
            if (m_Variables.TryGetValue(name, out SharedVariable variable) && variable != item)
            {
                variable.SetValue(item?.GetValue());
                return;
            }
            item.Name = name;
            m_Variables[name] = item;
        }

        internal IEnumerable<SharedVariable> Variables => m_Variables.Values;
    }
}
