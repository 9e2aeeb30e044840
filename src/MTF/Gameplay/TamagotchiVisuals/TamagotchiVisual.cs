using Pelsara.MTF.Animations;
using Pelsara.MTF.Items.Costumes;
using Pelsara.MTF.Player;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.TamagotchiVisuals
{
    /// <summary>
    /// A place in the scene that shows one pet in one costume: it holds an instance of the pet's
    /// prefab as its child.
    /// </summary>
    public class TamagotchiVisual : MonoBehaviour
    {
        private GameObject currentInstance;
        private TamagotchiID currentTamagotchiID;
        private CostumeItem currentCostume;
        private TamagotchiBehaviour tamagotchiBehaviour;

        public GameObject CurrentInstance
        {
            get { return currentInstance; }
        }

        public TamagotchiID CurrentTamagotchiID
        {
            get { return currentTamagotchiID; }
        }

        public CostumeItem CurrentCostume
        {
            get { return currentCostume; }
        }

        public TamagotchiBehaviour TamagotchiBehaviour
        {
            get { return tamagotchiBehaviour; }
        }

        public Animator Animator
        {
            get { return tamagotchiBehaviour != null ? tamagotchiBehaviour.Animator : null; }
        }

        /// <summary>
        /// Shows the pet, making a new instance only when the pet or its costume changed.
        /// </summary>
        public void Show(ITamagotchiWithCostume tamagotchiWithCostume, bool disableAudio)
        {
            if (currentInstance == null
                || currentTamagotchiID != tamagotchiWithCostume.TamagotchiID
                || currentCostume != tamagotchiWithCostume.CostumeItem)
            {
                // Only a shown pet is cleared: a subclass's Clear may stop what its first Show starts.
                if (currentInstance != null)
                {
                    Clear();
                }
                SetInstance(CreateInstance(tamagotchiWithCostume), tamagotchiWithCostume.TamagotchiID, tamagotchiWithCostume.CostumeItem);
            }

            tamagotchiBehaviour.SetAllowAudio(!disableAudio);
        }

        public virtual void Clear()
        {
            if (currentInstance != null)
            {
                Destroy(currentInstance);
            }

            currentInstance = null;
            currentTamagotchiID = null;
            currentCostume = null;
            tamagotchiBehaviour = null;
        }

        /// <summary>
        /// A transition of 0 or less jumps straight into the state.
        /// </summary>
        public void PlayAnimation(TamagotchiAnimatorState state, float transitionDuration = 0.25f)
        {
            if (Animator == null)
            {
                return;
            }

            if (transitionDuration <= 0f)
            {
                Animator.Play(state.StateName, 0, 0f);
            }
            else
            {
                Animator.CrossFade(state.StateName, transitionDuration);
            }
        }

        /// <summary>
        /// Adopts an instance made elsewhere as the shown pet.
        /// </summary>
        protected void SetInstance(GameObject instance, TamagotchiID tamagotchiID, CostumeItem costumeItem)
        {
            currentInstance = instance;
            currentTamagotchiID = tamagotchiID;
            currentCostume = costumeItem;
            instance.transform.SetParent(transform, false);
            instance.transform.localPosition = Vector3.zero;
            instance.transform.localRotation = Quaternion.identity;
            instance.transform.localScale = Vector3.one;
            tamagotchiBehaviour = instance.GetComponentInChildren<TamagotchiBehaviour>(true);
        }

        /// <summary>
        /// An instance of the pet's prefab; a pet without a model gets a blank one that still has
        /// its behaviour and animator.
        /// </summary>
        private GameObject CreateInstance(ITamagotchiWithCostume tamagotchiWithCostume)
        {
            GameObject prefab = tamagotchiWithCostume.GetPrefab();
            if (prefab != null)
            {
                return Instantiate(prefab, transform);
            }

            GameObject instance = new GameObject(tamagotchiWithCostume.TamagotchiID.Name);
            instance.transform.SetParent(transform, false);
            instance.AddComponent<TamagotchiBehaviour>();
            return instance;
        }
    }
}
