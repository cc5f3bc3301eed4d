namespace GameHotfix.Framework
{
    /// <summary>
    /// A condition a node needs before it can run.
    /// </summary>
    public abstract class BTPrecondition
    {
        public abstract bool IsTrue(BTWorkingData wData);
    }

    public abstract class BTPreconditionLeaf : BTPrecondition
    {
    }

    /// <summary>
    /// True when any of its conditions is.
    /// </summary>
    public class BTPreconditionOr : BTPrecondition
    {
        private readonly BTPrecondition[] _children;

        public BTPreconditionOr(params BTPrecondition[] children)
        {
            _children = children;
        }

        public override bool IsTrue(BTWorkingData wData)
        {
            foreach (var child in _children)
                if (child.IsTrue(wData)) return true;
            return false;
        }
    }
}
