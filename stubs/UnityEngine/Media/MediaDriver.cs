// Stand-in for the engine's per-frame media work: advances playing directors and sends 2D trigger messages (after each frame's Update).
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Playables;

namespace UnityEngine
{
    internal static class MediaDriver
    {
        internal static readonly List<PlayableDirector> Directors = new List<PlayableDirector>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static bool hooked;
        private static bool colliders;

        // Hooks the frame loop on first need; a Collider2D on a live object also turns on the trigger check.
        internal static void Ensure(bool withColliders = false)
        {
            colliders |= withColliders;
            if (!hooked)
            {
                hooked = true;
                EngineLoop.Updated += Tick;
                EngineLoop.Resetting += () =>
                {
                    Directors.Clear();
                    touching.Clear();
                };
            }
        }

        private static void Tick()
        {
            foreach (PlayableDirector director in Directors.ToArray())
            {
                director.Tick();
            }
            if (colliders)
            {
                CheckTriggers();
            }
        }

        // A pair touches while the x/y boxes of two enabled colliders on active objects overlap and one is a trigger
        // (no rigidbody needed). OnTriggerEnter2D/OnTriggerExit2D(other) go to the MonoBehaviours of both objects
        // (disabled ones too, as in the engine).
        private static void CheckTriggers()
        {
            Collider2D[] live = Physics2D.Live(Physics2D.AllLayers).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Length; i++)
            {
                for (int j = i + 1; j < live.Length; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b))
                    {
                        now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
                    }
                }
            }
            HashSet<(Collider2D, Collider2D)> before = touching;
            touching = now;
            foreach ((Collider2D a, Collider2D b) in now.Where(p => !before.Contains(p)))
            {
                Send(a, b, "OnTriggerEnter2D");
            }
            foreach ((Collider2D a, Collider2D b) in before.Where(p => !now.Contains(p)))
            {
                Send(a, b, "OnTriggerExit2D");
            }
        }

        private static void Send(Collider2D a, Collider2D b, string message)
        {
            Notify(a, b, message);
            Notify(b, a, message);
        }

        private static void Notify(Collider2D self, Collider2D other, string message)
        {
            if (self == null || other == null)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in self.GetComponents<MonoBehaviour>())
            {
                if (behaviour != null && self != null && other != null)
                {
                    Messages.Call(behaviour, message, other);
                }
            }
        }
    }
}
