/*
 * Non-consumable store item whose Obtain grants nothing directly. Ownership comes from the product
 * ID, which StoreService records in player data for non-consumable purchases. Its icon is a
 * serialized sprite.
 */
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.MTF.Player;
using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Pelsara.MTF.Store
{
    public class CoinDoublerStoreItem : StoreItem
    {
        [SerializeField]
        private Sprite icon;
        private ILoadableTexture guiTexture;


        public override ILoadableTexture GUITexture
        {
            get
            {
                // The texture wrapper is built on first read and reused afterwards.
                if (guiTexture == null)
                {
                    guiTexture = new PreloadedTexture(icon);
                }

                return guiTexture;
            }
        }

        public override ProductType ProductType
        {
            get { return ProductType.NonConsumable; }
        }

        public override System.String Description
        {
            get { return Localizations.LocalizationKeys.StoreCoinDoubler.Localized; }
        }


        protected override void Obtain()
        {

        }
    }
}
