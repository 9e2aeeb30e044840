/*
 * When its window finishes showing, puts the four AR characters into their celebration animations
 * and spawns a confetti effect. Each character is reached through a location's GameObject, whose
 * TamagotchiBehaviourSubPrefab supplies the live TamagotchiBehaviour; only the first also turns
 * its eyes, head and body toward the active camera.
 */
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using UnityEngine;

namespace Pelsara.MTF.AR
{
    [RequireComponent(typeof(Window))]
    public class AREndSequenceWindow : MonoBehaviour, IOnWindowShown
    {
        [SerializeField]
        private GameObject confettiParticlePrefab;

        void IOnWindowShown.OnWindowShown()
        {
            var tama = GetTamagotchiBehaviour(LocationID.ARMametchi.GameObject);
            tama.FocusEyes(Services.CameraController.CurrentCamera.transform,
                    TrackingOptions.UseEyes | TrackingOptions.UseBody | TrackingOptions.UseHead);
            // Each celebration is a 0.1 second cross-fade from whatever state the animator is in,
            // so the characters blend into it rather than snap.
            tama.Animator.CrossFade(TamagotchiAnimatorStates.AdultARCelebrate1.StateName, 0.1f);

            GetTamagotchiBehaviour(LocationID.ARKuchipatchi.GameObject).Animator.CrossFade(TamagotchiAnimatorStates.KuchipatchiARCelebrate.StateName, 0.1f);

            GetTamagotchiBehaviour(LocationID.ARLovelitchi.GameObject).Animator.CrossFade(TamagotchiAnimatorStates.AdultARCelebrate3.StateName, 0.1f);

            GetTamagotchiBehaviour(LocationID.ARMemetchi.GameObject).Animator.CrossFade(TamagotchiAnimatorStates.AdultARCelebrate2.StateName, 0.1f);


            Instantiate(confettiParticlePrefab);
        }


        private TamagotchiBehaviour GetTamagotchiBehaviour(GameObject tamagotchiGO)
        {
            // GetComponent yields null when the sub-prefab component is absent, and reading
            // Instance then throws a NullReferenceException.
            return tamagotchiGO.GetComponent<TamagotchiBehaviourSubPrefab>().Instance;
        }
    }

}
