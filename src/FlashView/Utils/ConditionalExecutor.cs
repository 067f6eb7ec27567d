/*
 * Runs a chain of asynchronous checks in the order they were added, then a result action. Each
 * condition receives a continuation to call with true or false. True starts the next condition,
 * false ends the chain, and the result action runs only after every condition has reported true.
 */
namespace FlashView.Utils
{
    using System;
    using System.Collections.Generic;

    public class ConditionalExecutor
    {
        private readonly Action _resultAction;
        private readonly List<Action<Action<bool>>> _conditions = new List<Action<Action<bool>>>();

        private IEnumerator<Action<Action<bool>>> _currentPosition;

        public ConditionalExecutor(Action resultAction)
        {
            _resultAction = resultAction;
        }

        public void AddCondition(Action<Action<bool>> condition)
        {
            _conditions.Add(condition);
        }

        public void Execute()
        {
            // Each call starts again from the first condition.
            _currentPosition = _conditions.GetEnumerator();
            ExecuteNextCondition(true);
        }

        private void ExecuteNextCondition(bool success)
        {
            // A false result ends the chain; nothing further runs.
            if (!success) return;

            if (!_currentPosition.MoveNext())
            {
                _currentPosition = null;

                if (_resultAction != null)
                    _resultAction();
                
                return;
            }

            var condition = _currentPosition.Current;
            // A null entry is not called, and since nothing then calls the continuation, the chain
            // stops there.
            if (condition != null)
                condition(ExecuteNextCondition);
        }
    }
}
