/*
 * Builds behaviour trees from nodes that share one BTWorkingData per tree. Evaluate walks down
 * through preconditions and OnEvaluate to pick what can run. Update then runs that path and
 * returns a RunningStatus. Transition travels down to whichever child was running, so a leaf can
 * exit. Evaluate must come before Update each tick, since selectors and sequences read the child
 * index it set or kept.
 */
using System.Collections.Generic;

namespace GameHotfix.Framework
{
    /// <summary>
    /// A behaviour tree node. Each frame the owner asks Evaluate whether the tree can run, then
    /// Update runs it; Transition tells a node that stops being run.
    /// </summary>
    public abstract class BTAction
    {
        protected readonly List<BTAction> _children = new List<BTAction>();
        private BTPrecondition _precondition;

        public BTAction AddChild(BTAction child)
        {
            _children.Add(child);
            return this;
        }

        public BTAction SetPrecondition(BTPrecondition precondition)
        {
            _precondition = precondition;
            return this;
        }

        public bool Evaluate(BTWorkingData wData)
        {
            // The && short-circuits, so a node whose precondition fails never reaches its own
            // OnEvaluate and a composite's child choice is not recomputed.
            return (_precondition == null || _precondition.IsTrue(wData)) && OnEvaluate(wData);
        }

        public int Update(BTWorkingData wData)
        {
            return OnUpdate(wData);
        }

        public void Transition(BTWorkingData wData)
        {
            OnTransition(wData);
        }

        protected virtual bool OnEvaluate(BTWorkingData wData)
        {
            return true;
        }

        protected virtual int OnUpdate(BTWorkingData wData)
        {
            return RunningStatus.Success;
        }

        protected virtual void OnTransition(BTWorkingData wData)
        {
        }

        public virtual void Dispose()
        {
            // Disposes the subtree depth first and then drops the children, so disposing the root
            // releases the whole tree.
            foreach (var child in _children) child.Dispose();
            _children.Clear();
        }
    }

    /// <summary>
    /// A node that does the work: entered on its first update, exited when it stops running or is
    /// left.
    /// </summary>
    public abstract class BTActionLeaf : BTAction
    {
        private bool _entered;

        protected override int OnUpdate(BTWorkingData wData)
        {
            // OnEnter runs once per run: on the first update, or after the previous run finished
            // or was left.
            if (!_entered)
            {
                _entered = true;
                OnEnter(wData);
            }
            int status = OnExecute(wData);
            // Any result other than Running ends the run, so OnExit gets the final status and the
            // next update enters afresh.
            if (status != RunningStatus.Running)
            {
                _entered = false;
                OnExit(wData, status);
            }
            return status;
        }

        protected override void OnTransition(BTWorkingData wData)
        {
            // A leaf left while not running has nothing to exit; one left mid-run exits with
            // Failure.
            if (!_entered) return;
            _entered = false;
            OnExit(wData, RunningStatus.Failure);
        }

        protected virtual void OnEnter(BTWorkingData wData)
        {
        }

        protected virtual int OnExecute(BTWorkingData wData)
        {
            return RunningStatus.Success;
        }

        protected virtual void OnExit(BTWorkingData wData, int runningStatus)
        {
        }
    }

    /// <summary>
    /// Runs the first child that can run; a different child taking over makes the old one leave.
    /// </summary>
    public class BTActionPrioritizedSelector : BTAction
    {
        private int _current = -1;
        private int _last = -1;

        protected override bool OnEvaluate(BTWorkingData wData)
        {
            _current = -1;
            // Children are tried in list order, so an earlier child wins whenever it can run; with
            // none able to run, evaluation fails.
            for (int i = 0; i < _children.Count; i++)
            {
                if (!_children[i].Evaluate(wData)) continue;
                _current = i;
                return true;
            }
            return false;
        }

        protected override int OnUpdate(BTWorkingData wData)
        {
            // If evaluation picked a different child from the one left running, the old one leaves
            // first. Example: child 1 was running and child 0 now evaluates true, so child 1 gets
            // Transition and then child 0 gets Update.
            if (_last >= 0 && _last != _current) _children[_last].Transition(wData);
            _last = _current;
            if (_current < 0) return RunningStatus.Success;
            int status = _children[_current].Update(wData);
            if (status != RunningStatus.Running) _last = -1;
            return status;
        }

        protected override void OnTransition(BTWorkingData wData)
        {
            if (_last >= 0) _children[_last].Transition(wData);
            _last = -1;
        }
    }

    /// <summary>
    /// Runs its children one after another while each succeeds.
    /// </summary>
    public class BTActionSequence : BTAction
    {
        private int _current = -1;

        protected override bool OnEvaluate(BTWorkingData wData)
        {
            // Only the child the sequence is at is checked: the first before a run, the current
            // one during it. With no children, evaluation fails.
            int index = _current < 0 ? 0 : _current;
            return index < _children.Count && _children[index].Evaluate(wData);
        }

        protected override int OnUpdate(BTWorkingData wData)
        {
            if (_current < 0) _current = 0;
            int status = _children[_current].Update(wData);
            if (status == RunningStatus.Running) return status;
            // A success with children still to go moves on and reports Running. Example with three
            // children: child 0 succeeds, so _current becomes 1 and it returns Running; child 2
            // succeeds, so _current becomes 3, which is not below 3, and the sequence resets and
            // returns Success.
            if (status == RunningStatus.Success && ++_current < _children.Count) return RunningStatus.Running;
            _current = -1;
            return status;
        }

        protected override void OnTransition(BTWorkingData wData)
        {
            // Tells the child it was at to leave, and starts over from the first child on the next
            // run.
            if (_current >= 0) _children[_current].Transition(wData);
            _current = -1;
        }
    }
}
