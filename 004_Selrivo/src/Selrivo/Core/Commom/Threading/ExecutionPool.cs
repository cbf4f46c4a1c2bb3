using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Selrivo.Core.Commom.Threading
{
    /// <summary>
    /// Runs queued actions on its own threads; at most maxQueued actions wait at once.
    /// </summary>
    public class ExecutionPool
    {
        private readonly BlockingCollection<Action> _queue;
        private readonly List<Thread> _threads = new List<Thread>();

        public ExecutionPool(int maxQueued, int threadCount, bool isBackground)
        {
            _queue = new BlockingCollection<Action>(maxQueued);
            for (int i = 0; i < threadCount; i++)
            {
                var thread = new Thread(() =>
                {
                    foreach (Action action in _queue.GetConsumingEnumerable())
                    {
                        action();
                    }
                });
                thread.IsBackground = isBackground;
                _threads.Add(thread);
                thread.Start();
            }
        }

        public void Execute(Action action)
        {
            _queue.Add(action);
        }

        /// <summary>
        /// Takes no more actions and blocks until every queued one has finished.
        /// </summary>
        public void WaitForEnd()
        {
            _queue.CompleteAdding();
            _threads.ForEach(thread => thread.Join());
        }
    }
}
