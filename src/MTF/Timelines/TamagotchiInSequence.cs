using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Items.Costumes;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Pelsara.MTF.Timelines
{
    /// <summary>
    /// Binds a pet's animator to an animation track of the sequence's timeline.
    /// </summary>
    public class TamagotchiInSequence : MonoBehaviour, ISequenceBinder
    {
        [SerializeField]
        private TrackAsset animationTrack;

        [SerializeField]
        private TamagotchiID editorTamagotchiID;

        private GameObject tamagotchiGO;

        private PlayableDirector PlayableDirector
        {
            get { return GetComponentInParent<PlayableDirector>(); }
        }

        /// <summary>
        /// The pet the track animates from the next play on.
        /// </summary>
        public void Setup(GameObject tamagotchiGO)
        {
            this.tamagotchiGO = tamagotchiGO;
        }

        public void TestInEditorWithTamagotchi(TamagotchiID tamagotchiID)
        {
            GameObject testTamagotchiGO = Instantiate(CostumeItem.None.GetPrefab(tamagotchiID), transform);
            testTamagotchiGO.transform.ResetLocal();
            Setup(testTamagotchiGO);
            PreparePlay();
        }

        public void TestInEditor()
        {
            if (editorTamagotchiID != null)
            {
                TestInEditorWithTamagotchi(editorTamagotchiID);
            }
        }

        public void PreparePlay()
        {
            if (tamagotchiGO != null)
            {
                // The pet comes into view as the sequence plays it (an evolution keeps the new form hidden until then).
                tamagotchiGO.SetActive(true);
                PlayableDirector.SetGenericBinding(animationTrack, tamagotchiGO.GetComponentInChildren<Animator>(true));
            }
        }

        public void ClearBinding()
        {
            PlayableDirector.ClearGenericBinding(animationTrack);
            tamagotchiGO = null;
        }
    }
}
