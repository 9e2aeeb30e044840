/*
 * Holds a local pose for each camera location and applies the matching one to the object before a
 * snapshot, optionally sampling an animation clip at a fixed time to pose an animator. Entries are
 * matched by camera location ID; editor validation fills in the animator reference and rejects
 * having both an animator and an animator sub-prefab set.
 */
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Attributes;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Snapshots.Camera;
using UnityEngine;

namespace Pelsara.MTF.Snapshots {
    public class SnapshotSettings : MonoBehaviour {
        [SerializeField] private CameraLocationPositionSettings[] definedSettings;
        
        /// <summary>
        /// When set, ApplySettings samples animationClip at animationClipTime on the chosen
        /// animator after posing the transform.
        /// </summary>
        [SerializeField] private bool applyAnimationPose;
        [SerializeField] [HideIf("applyAnimationPose", false)] private AnimationClip animationClip;
        [SerializeField] [HideIf("applyAnimationPose", false)] private float animationClipTime;
        [SerializeField] [HideIf("applyAnimationPose", false)] private Animator animator;
        [SerializeField] [HideIf("applyAnimationPose", false)] private Animations.AnimatorSubPrefab animatorSubPrefab;
        
        /// <summary>
        /// Never returns an empty array: a null or empty one is replaced by a single entry for the
        /// Default location with unit scale.
        /// </summary>
        public CameraLocationPositionSettings[] DefinedSettings {
            get {
                if (definedSettings == null || definedSettings.Length == 0) {
                    definedSettings = new CameraLocationPositionSettings[1];
                    definedSettings[0] = new CameraLocationPositionSettings();
                    definedSettings[0].cameraID = SnapshotCameraLocationID.Default;
                    definedSettings[0].localScale = Vector3.one;
                }
                return definedSettings;
            }
        }

        public void ApplySettings(SnapshotCameraLocationID targetCameraLocationId) {
            // The first entry whose ID matches wins; with no match the transform is reset to
            // identity and the animation pose is skipped.
            var settings = definedSettings.FirstOrDefault(positionSettings => positionSettings.cameraID == targetCameraLocationId);
            if (settings == null) {
                // Default
                transform.localPosition = new Vector3(0f, 0f, 0f);
                transform.localScale = new Vector3(1f, 1f, 1f);
                transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                return;
            }

            transform.localPosition = settings.localPosition;
            transform.localScale = settings.localScale;
            transform.localEulerAngles = settings.localEulerAngles;

            if (applyAnimationPose) {
                var targetAnimator = animator;
                // A sub-prefab's Instance takes precedence over the direct animator field; if
                // neither yields an animator, no pose is sampled.
                if (animatorSubPrefab != null) {
                    targetAnimator = animatorSubPrefab.Instance;
                }

                if (targetAnimator == null) return;
                animationClip.SampleAnimation(targetAnimator.gameObject, animationClipTime);
            }
        }

        /// <summary>
        /// Appends an entry for a new ID by copying the array into a list and back; an ID already
        /// present leaves the array untouched.
        /// </summary>
        public void AddSettings(SnapshotCameraLocationID cameraLocationId) {
            if (definedSettings == null) {
                definedSettings = new CameraLocationPositionSettings[0];
            }
            
            var existingSettings = definedSettings.FirstOrDefault(settings => settings.cameraID == cameraLocationId);
            if (existingSettings != null) return;
            
            var newSettings = new CameraLocationPositionSettings {
                cameraID = cameraLocationId
            };
            var newDefinedSettings = new List<CameraLocationPositionSettings>(definedSettings);
            newDefinedSettings.Add(newSettings);
            definedSettings = newDefinedSettings.ToArray();
        }

        /// <summary>
        /// Only when posing is on: with neither reference set it searches the children for a
        /// sub-prefab first and for an Animator only if none is found, logging an error if both are
        /// still missing; having both set also logs an error.
        /// </summary>
        private void OnValidate() {
            if (applyAnimationPose) {
                if (animator == null && animatorSubPrefab == null) {

                    animatorSubPrefab = GetComponentInChildren<AnimatorSubPrefab>();
                    if (animatorSubPrefab == null)
                        animator = GetComponentInChildren<Animator>();

                    if (animator == null && animatorSubPrefab == null) {
                        Debug.LogError("Specify either an animator or animator sub prefab");
                        return;
                    }
                }

                if (animator != null && animatorSubPrefab != null) {
                    Debug.LogError("Specify either an animator or animator sub prefab");
                    return;
                }
            }
        }
    }
}
