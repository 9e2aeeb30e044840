/*
 * Builds the map's level nodes from this object's children. Every child is a placeholder: the
 * first levelNodeCount each get a LevelNode prefab instance with its index, and the rest are
 * deactivated. Setup runs once in Awake. OnEnable refreshes every node's state each time the map
 * becomes active, and GetLevelNode gives other code access by level index.
 */
using System.Collections.Generic;
using Pelsara.MTF.General;
using Pelsara.MTF.Player;
using UnityEngine;

namespace Pelsara.MTF.UI.Leveling.LevelMap
{
    public class LevelNodesController : SingletonBehaviour<LevelNodesController>
    {
        [Header("Automatically hides obsolete level nodes.")]
        
        [SerializeField] private int levelNodeCount;
        [SerializeField] private GameObject levelNodePrefab;

        private readonly List<GameObject> levelNodePlaceholders = new List<GameObject>();
        private readonly List<LevelNode> levelNodeGUIs = new List<LevelNode>();

        protected override void Awake()
        {
            // Awake runs before OnEnable, so the node list is filled before the first refresh.
            base.Awake();
            
            PopulateLevelNodeList();
            SetupLevelNodes();
        }

        private void PopulateLevelNodeList()
        {
            // Children are taken in hierarchy order, so sibling order decides which placeholder
            // represents which level.
            for (var i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i).gameObject;
                
                levelNodePlaceholders.Add(child);
            }
        }

        private void SetupLevelNodes()
        {
            for (var i = 0; i < levelNodePlaceholders.Count; i++)
            {
                if (i < levelNodeCount)
                {
                    var levelNodePlaceholder = levelNodePlaceholders[i];
                    
                    var obj = Instantiate(levelNodePrefab, levelNodePlaceholder.transform);
                    
                    obj.transform.ResetLocal();

                    var levelNode = obj.GetComponent<LevelNode>();
                    
                    levelNode.SetupNode(i);
                    
                    levelNodeGUIs.Add(levelNode);
                }
                else
                {
                    levelNodePlaceholders[i].gameObject.SetActive(false);
                }
            }
        }

        private void OnEnable()
        {
            UpdateLevelNodes();
        }

        private void UpdateLevelNodes()
        {
            for (int i = 0; i < levelNodeGUIs.Count; i++)
            {
                levelNodeGUIs[i].UpdateNode();
            }
        }

        public LevelNode GetLevelNode(int level)
        {
            // Negative or out-of-range indices return null instead of throwing; LevelMapWindow
            // uses this to skip levels without a node.
            if (0 <= level && level < levelNodeGUIs.Count)
            {
                return levelNodeGUIs[level];
            }

            return null;
        }
    }
}
