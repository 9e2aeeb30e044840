/*
 * A loadable texture whose content is a snapshot, rendered on load by the shared SnapshotSystem
 * renderer and released on unload. It is built either from a pooled prefab resource, which is
 * listed as a loading dependency, or from a given game object. That object is shot in place or,
 * when flagged as a prefab, through a temporary copy.
 */
using System.Collections.Generic;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Framework.Unity;
using Pelsara.MTF.Snapshots.Camera;
using UnityEngine;

namespace Pelsara.MTF.Snapshots {
    public class SnapshotTexture : ILoadableTexture, ILoadableWithDependencies, ILoadable {
        private readonly GameObject gameObject;
        private readonly ResourcePooledGameObject prefabResource;
        private RenderTexture renderTexture;
        private readonly SnapshotCameraLocationID snapshotCameraLocationID;
        private readonly SnapshotSize size;
        private readonly bool gameObjectIsPrefab;
        private readonly ILoadable[] loadingDependencies;

        public SnapshotTexture(ResourcePooledGameObject prefabResource, SnapshotCameraLocationID snapshotCameraLocationID, SnapshotSize size) {
            this.prefabResource = prefabResource;
            this.snapshotCameraLocationID = snapshotCameraLocationID;
            this.size = size;
            
            loadingDependencies = new ILoadable[] {
                prefabResource
            };
        }

        public SnapshotTexture(GameObject gameObject, SnapshotCameraLocationID snapshotCameraLocationID, SnapshotSize size, bool isPrefab = false) {
            this.gameObjectIsPrefab = isPrefab;
            this.gameObject = gameObject;
            this.snapshotCameraLocationID = snapshotCameraLocationID;
            this.size = size;
            loadingDependencies = new ILoadable[0];
        }

        void ILoadable.Load() {
            if (gameObject != null) {
                var gameObjectInstance = gameObject;
                if (gameObjectIsPrefab) {
                    gameObjectInstance = Object.Instantiate(gameObject);
                }               
                // Passing the current texture lets a reload reuse it; when it is null, the
                // renderer creates a new one.
                renderTexture = SnapshotSystem.Renderer.ShootGameObject(gameObjectInstance, snapshotCameraLocationID, size, renderTexture);

                // we instantiated a gameobject that might have 'EnableOnAwake' or similar performance-intensive components, so dispose of the object as soon as it is shot.
                if (gameObjectIsPrefab) {
                    Object.Destroy(gameObjectInstance);
                }
            } else {
                // ShootPrefab spawns the resource's prefab from the pool and despawns it after
                // rendering.
                renderTexture = SnapshotSystem.Renderer.ShootPrefab(prefabResource.Get(null), snapshotCameraLocationID, size, renderTexture);
            }
        }

        void ILoadable.Unload() {
            if (renderTexture == null) return;

            // Clearing the field afterwards makes IsLoaded false, so the next Load creates a fresh
            // texture.
            RenderTextures.SafeRelease(renderTexture);
            renderTexture = null;
        }

        bool ILoadable.IsLoaded { get { return renderTexture != null; } }

        TextureOrSprite ILoadableTexture.Texture {
            get { return renderTexture; }
        }

        public void GetLoadingDependencies(IList<ILoadable> dependencies) {
            dependencies.Add(prefabResource);
        }

        ILoadable[] ILoadableWithDependencies.LoadingDependencies {
            get { return loadingDependencies; }
        }

        public override string ToString() {
            if (gameObject != null) {
                return "GUITexture from " + snapshotCameraLocationID.Name + " of " + gameObject.name;
            }

            return "GUITexture of " + snapshotCameraLocationID.Name + " of " + prefabResource;
        }
    }
}
