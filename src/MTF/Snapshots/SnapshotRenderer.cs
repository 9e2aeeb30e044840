/*
 * Renders one game object at a time into a RenderTexture from a configured camera location, and
 * can also keep a pooled prefab instance rendering live, either into a texture or through a
 * fullscreen override camera. A one-shot render moves the object into the location's composition,
 * records and rewrites its layers, disables its animators, notifies IOnBeforeSnapshot listeners,
 * calls Camera.Render once, and then restores layers, animator flags and composition membership.
 * Streaming instead leaves the camera enabled and the instance in place until a CloseStream
 * variant or OnDespawn undoes it. Several lists are reused scratch buffers, and two of them are
 * static, so they are shared by every renderer.
 */
using System.Collections.Generic;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.MTF.Snapshots.Camera;
using Pelsara.Framework.Services;
using Pelsara.Framework.Subsystems.CameraControllerSubsystem;
using Pelsara.Pooling;
using UnityEngine;
using Pelsara.MTF.General;
using Pelsara.MTF.Animations;
using Pelsara.Framework.SubPrefab;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Visuals;

namespace Pelsara.MTF.Snapshots {
    /// <summary>
    /// Renders game objects with the snapshot camera.
    /// </summary>
    public class SnapshotRenderer : MonoBehaviour, IOnDespawn, ISingletonSnapshotRenderer, IRendererInstance {
        /// <summary>
        /// Draws one-shot snapshots and texture streams; its Camera stays disabled except while a
        /// texture stream runs.
        /// </summary>
        [SerializeField] private AspectCamera snapshotCamera;
        /// <summary>
        /// Handed to the camera controller as an override during fullscreen streaming.
        /// </summary>
        [SerializeField] private AspectCamera fullscreenCamera;
        [SerializeField] private ShaderProperties shaderProperties;

        /// <summary>
        /// Composition that the fullscreen stream added the live instance to, kept so the singleton
        /// CloseStream can remove the instance again.
        /// </summary>
        private SnapshotCameraPositionComponent livePrefabCameraPositionComponent;
        /// <summary>
        /// Pooled instance being streamed, or null when nothing is streaming; CloseStream and
        /// OnDespawn despawn it.
        /// </summary>
        private GameObject livePrefabInstance;
        private bool isStreaming;

        /// <summary>
        /// Vertical spacing between registered streaming renderers, in local units.
        /// </summary>
        private const float YOFFSET_BETWEEN_RENDERS = 30;
        /// <summary>
        /// Static, so it is shared by all renderers; each renderer's offset comes from its position
        /// in this list.
        /// </summary>
        private static readonly List<SnapshotRenderer> localStreamingRenderers = new List<SnapshotRenderer>();
        public bool IsStreaming { get { return isStreaming; } }

        /// <summary>
        /// Static scratch list reused by every Shoot call; it is cleared before and after use so it
        /// holds no references between renders.
        /// </summary>
        private static readonly List<IOnBeforeSnapshot> onBeforeSnapshotListeners = new List<IOnBeforeSnapshot>();
        /// <summary>
        /// Original layer of each object, filled by StoreLayers and emptied by RestoreLayers; it
        /// must be empty before the next StoreLayers, because Dictionary.Add throws on an object
        /// already present.
        /// </summary>
        private readonly Dictionary<GameObject, int> gameObjectsToLayers = new Dictionary<GameObject, int>();
        private readonly List<Transform> childrenTransforms = new List<Transform>();
        private readonly List<Animator> cachedAnimators = new List<Animator>();
        /// <summary>
        /// Parallel to cachedAnimators: entry i is the enabled flag that animator i had before the
        /// render.
        /// </summary>
        private readonly List<bool> cachedAnimatorsEnabled = new List<bool>();

        /// <summary>
        /// With the camera disabled it draws only on explicit Render calls, or after Stream enables
        /// it.
        /// </summary>
        private void Awake() {
            UnityEngine.Camera camera = snapshotCamera.GetComponent<UnityEngine.Camera>();
            camera.enabled = false;
            camera.targetTexture = null;
        }

        /// <summary>
        /// Returns null for a null prefab; otherwise the pooled instance is despawned right after
        /// the render, so its transform is not restored.
        /// </summary>
        public RenderTexture ShootPrefab(GameObject targetPrefab, SnapshotCameraLocationID targetCameraLocationId, SnapshotSize size, RenderTexture targetTexture=null) {
            if(targetPrefab == null) {
                Debug.LogError("Tried to snapshot a null-prefab");
                return null;
            }
            
            // Instantiate the GO in the scene
            var gameObjectInstance = SimplePool.Spawn(targetPrefab);
            gameObjectInstance.SetActive(true);
            
            // Do the rendering
            var result = Shoot(gameObjectInstance, targetCameraLocationId, targetTexture, size);

            // Remove GO from scene
            SimplePool.Despawn(gameObjectInstance);

            return result;
        }
        
        /// <summary>
        /// The object belongs to the caller, so its parent, local pose and active flag are saved
        /// here and put back after Shoot moves and resets it.
        /// </summary>
        public RenderTexture ShootGameObject(GameObject targetGameObject, SnapshotCameraLocationID targetCameraLocationId, SnapshotSize size, RenderTexture targetTexture=null) {
            // Cache the orginal transform
            var transform = targetGameObject.transform;
            var parent = transform.parent;
            var localPosition = transform.localPosition;
            var localRotation = transform.localRotation;
            var localScale = transform.localScale;
            var wasActive = targetGameObject.activeSelf;
            targetGameObject.SetActive(true);
            
            // Do the rendering
            var result = Shoot(targetGameObject, targetCameraLocationId, targetTexture, size);
            
            // Put the GO back to the original transform
            transform.SetParent(parent, false);
            transform.localPosition = localPosition;
            transform.localRotation = localRotation;
            transform.localScale = localScale;
            targetGameObject.SetActive(wasActive);

            return result;
        }
        
        private RenderTexture Shoot(GameObject targetGameObject, SnapshotCameraLocationID targetCameraLocationId, RenderTexture targetTexture, SnapshotSize size) {

            SnapshotCameraPositionComponent snapshotCameraComponent = targetCameraLocationId.Get<SnapshotCameraPositionComponent>();


            // Sub-prefabs are instantiated only on scene objects, never on prefab assets, so their
            // content is present in the render.
            if (!targetGameObject.IsPrefab()) {
                foreach (SubPrefab prefab in targetGameObject.GetComponentsInChildren<SubPrefab>(true)) {
                    prefab.Instantiate();
                }
            }

            // Layers are recorded before SetupTargetLayer overwrites them, so RestoreLayers can
            // return each child to its own layer.
            StoreLayers(targetGameObject);
            
            // Setup the render camera
            SetupCamera(snapshotCameraComponent);
            SetupTargetLayer(targetGameObject, snapshotCameraComponent.Composition);
            
            // Add object to camera snapshot level
            snapshotCameraComponent.AddObject(targetGameObject);
            
            // Center instance to 0 0 0
            targetGameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
            targetGameObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            targetGameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            
            // Stop any animations
            targetGameObject.GetComponentsInChildren(cachedAnimators);
            // The flags list is rebuilt to match cachedAnimators index for index; the restore loop
            // after rendering depends on that alignment.
            cachedAnimatorsEnabled.Clear();
            cachedAnimatorsEnabled.Capacity = cachedAnimators.Count;
            for (var i = 0; i < cachedAnimators.Count; i++) {
                var animator = cachedAnimators[i];
                cachedAnimatorsEnabled.Add(animator.enabled);
                animator.enabled = false;
            }




            // Apply snapshot settings if available
            var snapshotSettings = targetGameObject.GetComponent<SnapshotSettings>();
            // Runs after the identity reset, so a matching per-location pose replaces it.
            if (snapshotSettings != null)
                snapshotSettings.ApplySettings(targetCameraLocationId);

            // let the instance know we finished setting her up.
            onBeforeSnapshotListeners.Clear();
            targetGameObject.GetComponentsInChildren(onBeforeSnapshotListeners);
            for (int i = 0; i < onBeforeSnapshotListeners.Count; i++) {
                IOnBeforeSnapshot onBeforeSnapshot = onBeforeSnapshotListeners[i];
                onBeforeSnapshot.OnBeforeSnapshot();
            }
            onBeforeSnapshotListeners.Clear();


            // Create a render texture if not provided
            if(targetTexture == null) {
                // Only when the caller gave no texture; a texture passed in is reused and
                // returned.
                targetTexture = CreateRenderTexture(targetGameObject, size);
            }
            
            // Shoot the target!
            snapshotCamera.Camera.enabled = false;
            snapshotCamera.Camera.targetTexture = targetTexture;
            snapshotCamera.UpdateAspectRatioFoV();
            
            // Shader properties are swapped only around the Render call and are restored right
            // after it.
            shaderProperties.ApplyShaderProperties();
            
            snapshotCamera.Camera.Render();
            
            shaderProperties.RestoreLastActiveShaderProperties();
            
            // Detaching keeps the camera from holding a texture that now belongs to the caller.
            snapshotCamera.Camera.targetTexture = null;
            
            // Gives each animator back its previous enabled flag, matched by index.
            for (var i = 0; i < cachedAnimators.Count; i++) {
                cachedAnimators[i].enabled = cachedAnimatorsEnabled[i];
            }

            cachedAnimatorsEnabled.Clear();
            cachedAnimators.Clear();
            
            // Teardown runs in reverse order of setup: animators first, then layers, then
            // composition membership.
            RestoreLayers();
            
            // Remove instance from camera snapshot level
            snapshotCameraComponent.RemoveObject(targetGameObject);

            return targetTexture;
        }

        /// <summary>
        /// Only the root object's SnapshotTextureSettings is consulted; without one, a square
        /// default texture is created.
        /// </summary>
        private static RenderTexture CreateRenderTexture(GameObject gameObject, SnapshotSize size) {

            RenderTexture result;

            SnapshotTextureSettings snapshotTextureSettings = gameObject.GetComponent<SnapshotTextureSettings>();
            if (snapshotTextureSettings == null) {
                result = SnapshotTextureSettings.CreateDefaultTexture(size);
            } else {
                result = snapshotTextureSettings.CreateTexture(size);
            }

            return result;
        }

        private void RestoreLayers() {
            foreach (KeyValuePair<GameObject, int> pair in gameObjectsToLayers) {
                pair.Key.layer = pair.Value;
            }

            gameObjectsToLayers.Clear();
        }

        /// <summary>
        /// The true argument includes inactive children, so hidden parts are recorded too.
        /// </summary>
        private void StoreLayers(GameObject gameObjectInstance) {
            gameObjectInstance.GetComponentsInChildren(true, childrenTransforms);
            foreach (Transform transform in childrenTransforms) {
                gameObjectsToLayers.Add(transform.gameObject, transform.gameObject.layer);
            }
            childrenTransforms.Clear();
        }

        /// <summary>
        /// Places the given camera at the location's world position and rotation;
        /// FixateFieldOfViewLerp becomes 0 for FixateHorizontal and 1 for any other mode. The
        /// snapshot camera's culling mask is set from the composition: the snapshot mask for
        /// ObjectOnly, the default mask for FullScene, and any other value only logs an error and
        /// leaves the mask as it was.
        /// </summary>
        private void SetupCamera(AspectCamera targetCamera, SnapshotCameraPositionComponent cameraCompositionComponent) {
            targetCamera.transform.position = cameraCompositionComponent.Position;
            targetCamera.transform.eulerAngles = cameraCompositionComponent.Rotation.eulerAngles;
            targetCamera.FixateFieldOfViewLerp = cameraCompositionComponent.FixateFieldOfViewMode == FixateFieldOfView.FixateHorizontal ? 0 : 1;
            targetCamera.FieldOfView = cameraCompositionComponent.FieldOfView;

            switch (cameraCompositionComponent.Composition) {
                case SnapshotCompositionType.ObjectOnly:
                    snapshotCamera.Camera.cullingMask = Layers.SNAPSHOT_MASK;
                    break;
                case SnapshotCompositionType.FullScene:
                    snapshotCamera.Camera.cullingMask = Layers.DEFAULT_MASK;
                    break;
                default:
                    Debug.LogError("Unknown targetComposition: " + cameraCompositionComponent.Composition);
                    break;
            }
        }

        private void SetupCamera(SnapshotCameraPositionComponent cameraCompositionComponent) {
            SetupCamera(snapshotCamera, cameraCompositionComponent);
        }

        /// <summary>
        /// Moves the whole hierarchy onto the layer that the composition's culling mask renders; a
        /// composition outside these two cases leaves the layers unchanged.
        /// </summary>
        private static void SetupTargetLayer(GameObject targetObject, SnapshotCompositionType targetComposition) {
            switch (targetComposition) {
                case SnapshotCompositionType.ObjectOnly:
                    targetObject.SetLayerRecursive(Layers.SNAPSHOT);
                    break;
                case SnapshotCompositionType.FullScene:
                    targetObject.SetLayerRecursive(Layers.DEFAULT);
                    break;
            }
        }

        /// <summary>
        /// Needs livePrefabInstance to be spawned already; the composition is remembered so the
        /// singleton CloseStream can undo AddObject.
        /// </summary>
        private void StreamFullscreen(SnapshotCameraLocationID targetCameraLocationId) {
            
            livePrefabCameraPositionComponent = targetCameraLocationId.Get<SnapshotCameraPositionComponent>();
            // Setup the fullscreen camera
            SetupCamera(fullscreenCamera, livePrefabCameraPositionComponent);
            
            // Add to composition
            livePrefabCameraPositionComponent.AddObject(livePrefabInstance);

            // Start streaming
            isStreaming = true;

            // From here the camera controller renders through fullscreenCamera until the singleton
            // CloseStream disables the override.
            Services.CameraController.SetOverrideCamera(fullscreenCamera);
        }

        public void StreamPrefabFullscreen(GameObject targetPrefab, SnapshotCameraLocationID targetCameraLocationId) {
            
            livePrefabInstance = SimplePool.Spawn(targetPrefab);
            // Parented beside the camera location with a reset local pose, which SnapshotSettings
            // may then replace for this location.
            livePrefabInstance.transform.SetParent(targetCameraLocationId.GameObject.transform.parent, false);
            livePrefabInstance.transform.ResetLocal();

            var snapshotSettings = livePrefabInstance.GetComponent<SnapshotSettings>();
            if (snapshotSettings != null)
                snapshotSettings.ApplySettings(targetCameraLocationId);
            
            StreamFullscreen(targetCameraLocationId);
        }

        /// <summary>
        /// The layers stored here stay changed for the whole stream and are restored only by
        /// IRendererInstance.CloseStream or OnDespawn.
        /// </summary>
        private void Stream(SnapshotCameraLocationID targetCameraLocationId, RenderTexture renderTexture) {

            SnapshotCameraPositionComponent snapshotCameraPositionComponent = targetCameraLocationId.Get<SnapshotCameraPositionComponent>();
            
            // Setup the render camera
            SetupCamera(snapshotCamera, snapshotCameraPositionComponent);

            StoreLayers(livePrefabInstance);
            SetupTargetLayer(livePrefabInstance, snapshotCameraPositionComponent.Composition);

            // Parenting to the camera while keeping the world pose, then resetting the camera's
            // local transform, carries the instance along, so the camera-to-object arrangement
            // from SetupCamera holds while the camera sits at its parent's origin.
            livePrefabInstance.transform.SetParent(snapshotCamera.transform, true);

            snapshotCamera.transform.localPosition = Vector3.zero;
            snapshotCamera.transform.localRotation = Quaternion.identity;

            // Shoot the target!
            snapshotCamera.Camera.targetTexture = renderTexture;
            snapshotCamera.UpdateAspectRatioFoV();
            // Once enabled, the camera renders into the texture every frame until the stream is
            // closed.
            snapshotCamera.Camera.enabled = true;

            isStreaming = true;
        }

        public void StreamPrefab(GameObject targetPrefab, SnapshotCameraLocationID targetCameraLocationId, SnapshotSize size, RenderTexture renderTexture) {
            livePrefabInstance = SimplePool.Spawn(targetPrefab);
            // Registration comes right after spawning, so this renderer gets its vertical slot
            // alongside the others.
            RegisterLocalStreamingRenderer();

            livePrefabInstance.transform.SetParent(targetCameraLocationId.GameObject.transform.parent, false);
            livePrefabInstance.transform.ResetLocal();

            var snapshotSettings = livePrefabInstance.GetComponent<SnapshotSettings>();
            if (snapshotSettings != null)
                snapshotSettings.ApplySettings(targetCameraLocationId);

            Stream(targetCameraLocationId, renderTexture);
        }

        /// <summary>
        /// Lays out every registered renderer again by list index: index 0 at y 30, index 1 at y
        /// 60, index 2 at y 90, so their cameras and instances do not overlap. Removing a renderer
        /// does not move the rest; they shift only on the next registration.
        /// </summary>
        private void RegisterLocalStreamingRenderer() {
            localStreamingRenderers.Add(this);
            
            // Move renderer away from other renderers
            var position = Vector3.zero;
            position.y += YOFFSET_BETWEEN_RENDERS;
            for (int i = 0; i < localStreamingRenderers.Count; i++) {
                localStreamingRenderers[i].transform.localPosition = position;
                position.y += YOFFSET_BETWEEN_RENDERS;
            }
        }

        private void RemoveLocalStreamingRenderer() {
            localStreamingRenderers.Remove(this);
        }
        
        /// <summary>
        /// Shared by both CloseStream variants, and each adds its own cleanup around it.
        /// </summary>
        private void CloseStream() {
            isStreaming = false;
            if (livePrefabInstance != null) {
                SimplePool.Despawn(livePrefabInstance);
                livePrefabInstance = null;
            }
        }

        void IRendererInstance.CloseStream() {
            CloseStream();

            // Puts back the layers that Stream recorded.
            RestoreLayers();
            RemoveLocalStreamingRenderer();

            snapshotCamera.enabled = false;
            // Stops the per-frame rendering and detaches the texture the caller now owns.
            snapshotCamera.Camera.enabled = false;
            snapshotCamera.Camera.targetTexture = null;
        }

        void ISingletonSnapshotRenderer.CloseStream() {
            // Removal comes before CloseStream because CloseStream despawns livePrefabInstance and
            // sets it to null.
            if (livePrefabCameraPositionComponent != null) {
                livePrefabCameraPositionComponent.RemoveObject(livePrefabInstance);
                livePrefabCameraPositionComponent = null;
            }

            CloseStream();

            // The override is released only when the fullscreen camera component is enabled.
            if (fullscreenCamera.enabled)
                Services.CameraController.DisableCameraOverride();
        }

        /// <summary>
        /// Pool callback: restores any stored layers and despawns the live instance, so a reused
        /// renderer starts empty.
        /// </summary>
        public void OnDespawn() {
            RestoreLayers();
            if (livePrefabInstance != null) {
                SimplePool.Despawn(livePrefabInstance);
                livePrefabInstance = null;
            }
        }
    }
}
