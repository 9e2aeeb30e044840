// Stand-in helper for the SDK stand-ins: runs their callbacks on the next frame, as the native SDKs answer asynchronously.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class SdkNextFrame
    {
        private static readonly List<Action> pending = new List<Action>();
        private static bool hooked;

        internal static void Run(Action action)
        {
            if (!hooked)
            {
                hooked = true;
                EngineLoop.Updated += Tick;
                EngineLoop.Resetting += pending.Clear;
            }
            pending.Add(action);
        }

        private static void Tick()
        {
            Action[] now = pending.ToArray();
            pending.Clear();
            foreach (Action action in now)
            {
                action();
            }
        }
    }
}
