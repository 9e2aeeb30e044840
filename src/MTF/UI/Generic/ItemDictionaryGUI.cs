using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Framework.UserInterface;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// A list of GUIs, one per item, spawned from a template through SimplePool and kept by item.
    /// The template is hidden when the window is initialized.
    /// </summary>
    public class ItemDictionaryGUI<TItem, TGUI> : MonoBehaviour, IOnWindowInitialized where TGUI : MonoBehaviour, IItemGUI<TItem>
    {
        private const float ANIMATE_IN_DURATION = 0.3f;
        private const float ANIMATE_IN_INTERVAL = 0.05f;

        [SerializeField]
        protected TGUI itemTemplate;

        protected Dictionary<TItem, TGUI> items = new Dictionary<TItem, TGUI>();

        public IDictionary<TItem, TGUI> Items
        {
            get { return items; }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public virtual void OnWindowInitialized(Window window)
        {
            itemTemplate.gameObject.SetActive(false);
        }

        /// <summary>
        /// Replaces the GUIs with one per item of the collection.
        /// </summary>
        public virtual void Populate(IList<TItem> collection, bool activated = true)
        {
            Clear();
            for (int i = 0; i < collection.Count; i++)
            {
                AddItem(collection[i], activated);
            }
        }

        public virtual TGUI AddItem(TItem item, bool activated = true)
        {
            TGUI gui = SpawnItem(item);
            SetItemParent(gui);
            items[item] = gui;
            ((IItemGUI<TItem>)gui).Initialize(item);
            gui.gameObject.SetActive(activated);
            return gui;
        }

        public virtual void Clear()
        {
            foreach (TGUI gui in items.Values)
            {
                SimplePool.Despawn(gui.gameObject);
            }
            items.Clear();
        }

        public void ShowAll()
        {
            foreach (TGUI gui in items.Values)
            {
                gui.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Shows the GUIs one after another, popping each up from nothing.
        /// </summary>
        public void AnimateIn()
        {
            AnimateIn(null);
        }

        /// <summary>
        /// As AnimateIn, with one more GUI after the items' own.
        /// </summary>
        public void AnimateIn(TGUI additionalItem)
        {
            int index = 0;
            foreach (TGUI gui in items.Values)
            {
                AnimateIn(gui, index++);
            }
            if (additionalItem != null)
            {
                AnimateIn(additionalItem, index);
            }
        }

        public void AnimateIn(TGUI item, int index)
        {
            item.gameObject.SetActive(true);
            item.transform.DOKill();
            item.transform.localScale = Vector3.zero;
            item.transform.DOScale(1f, ANIMATE_IN_DURATION).SetDelay(index * ANIMATE_IN_INTERVAL).SetEase(Ease.OutBack);
        }

        protected virtual TGUI SpawnItem(TItem item)
        {
            return SimplePool.Spawn(itemTemplate);
        }

        protected virtual void SetItemParent(TGUI item)
        {
            item.transform.SetParent(transform, false);
            item.transform.SetAsLastSibling();
        }
    }
}
