// Stands in for the BehaviorDesigner asset's SharedVariable<T>: a shared variable holding a T.
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public abstract partial class SharedVariable<T> : SharedVariable
    {
        [SerializeField]
        protected T mValue;

        public T Value
        {
            get => mValue;
            set => mValue = value;
        }

        public override object GetValue() => mValue;

        public override void SetValue(object value) => mValue = value == null ? default : (T)value;

        public override string ToString() => mValue == null ? "(null)" : mValue.ToString();
    }
}
