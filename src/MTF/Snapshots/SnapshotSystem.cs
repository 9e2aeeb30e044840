/*
 * Singleton that owns the SnapshotRenderer template and hands out pooled copies of it: a default
 * one, acquired lazily through Renderer, and extra ones through Acquire and Release. It registers
 * itself only after every camera location has reported available.
 */
using Pelsara.MTF.General;
using Pelsara.MTF.Snapshots.Camera;
using Pelsara.Pooling;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Pelsara.MTF.Snapshots {



    public sealed class SnapshotSystem : SingletonBehaviour<SnapshotSystem> {	
		[SerializeField] private SnapshotRenderer template;
        private SnapshotRenderer defaultRenderer;

        protected override void Awake() {
            template.gameObject.SetActive(false);
            WaitForAllCameraLocations();
        }

        /// <summary>
        /// Each location's callback marks its own slot and registers only once all slots are true;
        /// with three locations, the first two callbacks to fire return early and the third
        /// registers. With no locations, no callback runs.
        /// </summary>
        private void WaitForAllCameraLocations() {
            bool[] readyValues = new bool[SnapshotCameraLocationID.Values.Count];
            
            for (int i = 0; i < SnapshotCameraLocationID.Values.Count; i++) {
                var cameraLocationInstance = SnapshotCameraLocationID.Values[i];
                var index = i;
                cameraLocationInstance.WaitForAvailable(() => {
                    readyValues[index] = true;

                    for (var j = 0; j < readyValues.Length; j++) {
                        if (!readyValues[j]) return;
                    }
                    
                    RegisterInstance();
                });
            }
        }

        public static ISingletonSnapshotRenderer Renderer {
            get { return Instance.GetRenderer(); }
        }

        private SnapshotRenderer GetRenderer() {
            // Outside play mode the template itself is used rather than a pooled copy.
            if (!Application.isPlaying) {
                return template; 
            }
            
            if (defaultRenderer == null) {
                defaultRenderer = (SnapshotRenderer)Acquire();
            }
            return defaultRenderer;
        }

        public static IRendererInstance Acquire() {
            // Spawn a new instance
            return SimplePool.Spawn(Instance.template, Instance.transform);
        }

        /// <summary>
        /// A streaming renderer is closed first, so its live instance and camera state are cleaned
        /// up before it returns to the pool; the cast requires a SnapshotRenderer.
        /// </summary>
        public static void Release(IRendererInstance renderer) {
            // Release it!
            if (renderer.IsStreaming) {
                renderer.CloseStream();
            }
            
            SimplePool.Despawn((SnapshotRenderer)renderer);
        }
    }
}
