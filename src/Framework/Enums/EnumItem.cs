using UnityEngine;

namespace Pelsara.Framework.Enums
{
    /// <summary>
    /// One item of an enum set: an asset named after the item, with a fixed key (EnumItemGuid) by
    /// which generated accessors and saved data find it again.
    /// </summary>
    public abstract class EnumItem : ScriptableObject
    {
        [SerializeField]
        private string enumItemGuid;

        /// <summary>
        /// The item's place in its set, as analytics report it.
        /// </summary>
        [SerializeField]
        protected int order;

        /// <summary>
        /// The asset name; sheets name items by it.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        public string EnumItemGuid
        {
            get { return enumItemGuid; }
        }

        protected virtual void OnValidate()
        {
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
