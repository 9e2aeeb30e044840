// Stand-in for UnityEngine.AsyncOperation (a yieldable background job; here finished by the frame loop).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private static readonly List<AsyncOperation> pending = new List<AsyncOperation>();

        private Action work;

        public bool isDone { get; private set; }

        // An operation whose work runs at the start of the next frame.
        internal static AsyncOperation Queue(Action work)
        {
            var op = new AsyncOperation { work = work };
            pending.Add(op);
            return op;
        }

        internal static AsyncOperation Done() => new AsyncOperation { isDone = true };

        internal static void RunPending()
        {
            foreach (AsyncOperation op in pending.ToArray())
            {
                pending.Remove(op);
                op.work();
                op.isDone = true;
            }
        }

        internal static void Clear() => pending.Clear();
    }
}
