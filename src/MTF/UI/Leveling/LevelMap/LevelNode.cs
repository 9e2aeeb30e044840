/*
 * Represents one level on the map as a clickable world object. SetupNode stores the zero-based
 * index and shows it one-based, UpdateNode colours the button mesh from the level's state, and a
 * click opens the level popup for that index. The current level's node also gets a particle
 * effect, created once and destroyed when the node leaves that state.
 */
using System;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Leveling.LevelMap
{
    public class LevelNode : MonoBehaviour
    {
        [SerializeField] private GameObject particleCurrentLevelPrefab;
        
        [SerializeField] private Color unlockedStateColor;
        [SerializeField] private Color currentStateColor;
        [SerializeField] private Color lockedStateColor;
        
        [SerializeField] private TextMesh textMesh;
        [SerializeField] private GameObject buttonMesh;
        [SerializeField] private PointerClickHandler pointerClickHandler;
        
        private LevelNodeState currentState;
        private GameObject particleCurrentLevel;
        private int levelIndex;
        
        private void Start()
        {
            // Subscribed in Start and removed in OnDestroy. A click before SetupNode sends index
            // 0, which the popup ignores.
            pointerClickHandler.OnClickEvent += ShowLevelNodePopup;
        }

        private void OnDestroy()
        {
            pointerClickHandler.OnClickEvent -= ShowLevelNodePopup;
        }

        private void ShowLevelNodePopup(object sender)
        {
            Activities.LevelNodePopupWindow.Instance.Show(levelIndex);
        }
        
        public void UpdateNode()
        {
            // The state depends on PlayerData's level index at call time, so nodes must be updated
            // again after the player levels up; LevelNodesController does this on enable.
            currentState = LevelNodeStateUtility.GetLevelNodeStateForLevel(levelIndex);
            
            Color currentColor;

            switch (currentState)
            {
                case LevelNodeState.Unlocked:
                    currentColor = unlockedStateColor;
                    DestroyCurrentLevelParticles();
                    break;
                
                case LevelNodeState.Current:
                    currentColor = currentStateColor;
                    CreateCurrentLevelParticles();
                    break;
                
                case LevelNodeState.Locked:
                    currentColor = lockedStateColor;
                    DestroyCurrentLevelParticles();
                    break;
                
                default:
                    // Any state other than the three handled values throws.
                    throw new ArgumentOutOfRangeException();
            }
            
            // Reading Renderer.material gives this renderer its own material instance, so the
            // colour change affects only this node.
            buttonMesh.GetComponent<Renderer>().material.SetColor("_Color", currentColor);
        }

        private void CreateCurrentLevelParticles()
        {
            // Prevents stacking duplicate effects when UpdateNode runs repeatedly on the current
            // level.
            if (particleCurrentLevel != null)
            {
                return;
            }

            particleCurrentLevel = Instantiate(particleCurrentLevelPrefab);
            // Parented to the node and placed at its world position so the effect moves with it.
            particleCurrentLevel.transform.parent = transform;
            particleCurrentLevel.transform.position = transform.position;
        }

        private void DestroyCurrentLevelParticles()
        {
            if (particleCurrentLevel != null)
            {
                Destroy(particleCurrentLevel);
                particleCurrentLevel = null;
            }
        }
        
        public void SetupNode(int index)
        {
            levelIndex = index;
            // Index 0 is labelled 1.
            textMesh.text = (index + 1).ToString();
        }
    }
}
