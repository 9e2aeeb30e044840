using System;
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Gameplay.Locations;
using UnityEngine;

namespace Pelsara.MTF.Items.Town
{
    /// <summary>
    /// The scene object of a town location, reported under its ID. It shows the item placed there,
    /// or the default item while none is; the shop shows other items on it as previews.
    /// </summary>
    public class TownItemVisual : LocationReporter<TownItemVisual>
    {
        /// <summary>
        /// The scene instance of one of the location's items.
        /// </summary>
        [Serializable]
        public class TownItemInstanceData
        {
            public TownItem townItem;
            public GameObject instance;
        }

        [SerializeField]
        private TownItemLocationID townItemLocationID;

        [SerializeField]
        private TownItem defaultTownItem;

        [SerializeField]
        private CameraPositionComponentBase shopCameraPosition;

        [SerializeField]
        private List<TownItemInstanceData> townItemInstances = new List<TownItemInstanceData>();

        private TownItem townItem;
        private GameObject townItemInstance;

        public override LocationID LocationID
        {
            get { return townItemLocationID; }
        }

        protected override TownItemVisual Component
        {
            get { return this; }
        }

        public TownItemLocationID TownItemLocationID
        {
            get { return townItemLocationID; }
        }

        /// <summary>
        /// The item shown now.
        /// </summary>
        public TownItem TownItem
        {
            get { return townItem; }
        }

        public GameObject TownItemInstance
        {
            get { return townItemInstance; }
        }

        /// <summary>
        /// Where the camera looks at the location from while the shop is open.
        /// </summary>
        public ICameraPosition ShopCameraPosition
        {
            get { return shopCameraPosition; }
        }

        protected override void Awake()
        {
            base.Awake();
            Show(FindPlacedTownItem());
        }

        private TownItem FindPlacedTownItem()
        {
            for (int i = 0; i < TownItem.Values.Count; i++)
            {
                TownItem item = TownItem.Values[i];
                if (item.TownLocationID == townItemLocationID && item.IsPlaced)
                {
                    return item;
                }
            }
            return defaultTownItem;
        }

        /// <summary>
        /// Shows only the given item's instance. An item without a scene instance gets an empty one.
        /// </summary>
        public void Show(TownItem townItemToShow)
        {
            townItem = townItemToShow;
            townItemInstance = null;
            for (int i = 0; i < townItemInstances.Count; i++)
            {
                bool isShown = townItemInstances[i].townItem == townItemToShow;
                townItemInstances[i].instance.SetActive(isShown);
                if (isShown)
                {
                    townItemInstance = townItemInstances[i].instance;
                }
            }

            if (townItemInstance == null && townItemToShow != null)
            {
                townItemInstance = new GameObject(townItemToShow.Name);
                townItemInstance.transform.SetParent(transform, false);
                townItemInstances.Add(new TownItemInstanceData { townItem = townItemToShow, instance = townItemInstance });
            }
        }

        /// <summary>
        /// Pops the shown item in from nothing.
        /// </summary>
        public void AnimateIn()
        {
            Transform instanceTransform = townItemInstance.transform;
            instanceTransform.DOKill(true);
            instanceTransform.localScale = Vector3.zero;
            instanceTransform.DOScale(1f, 0.5f).SetEase(Ease.OutBack);
        }
    }
}
