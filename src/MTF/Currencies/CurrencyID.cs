/*
 * Describes one currency as an enum-style asset item with an icon, an optional GUI sprite and a
 * gain-text key. Reading or changing an amount goes through the active player's CurrencyAmounts,
 * indexed by this item, so the first access creates the entry for it. Textures are wrapped lazily
 * and cached per instance. Static accessors fetch the currency list and two specific currencies
 * from the enum registry and cache them once found.
 */
using System;
using Pelsara.Framework.Enums;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Localizations;
using Pelsara.MTF.General;
using Pelsara.MTF.Player;
using Pelsara.MTF.Tools.Observables;
using UnityEngine;

namespace Pelsara.MTF.Currencies
{
    /// <summary>
    /// A currency the player holds. The amounts live in PlayerData.Currencies; this item reads and
    /// changes the active player's amount of itself.
    /// </summary>
    public class CurrencyID : EnumItem
    {
        [SerializeField] private Sprite icon;
        [SerializeField] private Sprite guiTexture;

        /// <summary>
        /// Text with one {0} for the amount, e.g. "+{0} coins". Empty means "ACTIVITIES.EXTRA" and
        /// the upper-case name.
        /// </summary>
        [SerializeField, LocalizationKey] private string gainTextKey;

        [NonSerialized] private PreloadedTexture iconTexture;
        [NonSerialized] private PreloadedTexture guiTextureTexture;

        private static CurrencyIDs values;
        private static CurrencyID coins;
        private static CurrencyID diamonds;

        public IObservableReadOnlyInt PlayerAmount
        {
            // A read-only view, so callers can watch the amount but change it only through Add and
            // Subtract.
            get { return Singleton<PlayerData>.Instance.Currencies[this].AsReadOnly(); }
        }

        public ILoadableTexture Icon
        {
            get
            {
                if (iconTexture == null)
                {
                    iconTexture = new PreloadedTexture(icon);
                }
                return iconTexture;
            }
        }

        public ILoadableTexture GUITexture
        {
            get
            {
                if (guiTextureTexture == null)
                {
                    // Without a GUI sprite the icon is used, so GUITexture and Icon then wrap the
                    // same sprite in separate objects.
                    guiTextureTexture = new PreloadedTexture(guiTexture != null ? guiTexture : icon);
                }
                return guiTextureTexture;
            }
        }

        public void Add(int amount)
        {
            Singleton<PlayerData>.Instance.Currencies[this].Add(amount);
        }

        /// <summary>
        /// Subtracts without checking the balance; CurrencyAmounts.Pay is the path that refuses a
        /// shortfall and leaves the amount as it was.
        /// </summary>
        public void Subtract(int amount)
        {
            Singleton<PlayerData>.Instance.Currencies[this].Subtract(amount);
        }

        public string GetLocalizedGainTextWithAmount(int amount)
        {
            // No separator is inserted: a currency named "Coins" with an empty key uses
            // "ACTIVITIES.EXTRACOINS". With the text "+{0} coins" and an amount of 5, the result
            // is "+5 coins".
            string key = string.IsNullOrEmpty(gainTextKey) ? "ACTIVITIES.EXTRA" + Name.ToUpperInvariant() : gainTextKey;
            return string.Format(Localization.Localize(key), amount);
        }

        public static CurrencyIDs Values
        {
            get
            {
                if (values == null)
                {
                    values = (CurrencyIDs)EnumRegistry.GetEnum("a4f6e5a88ed4541bb20f4d531d8b11e2");
                }
                return values;
            }
        }

        public static CurrencyID Coins
        {
            get
            {
                // Looked up only while uncached and the list exists; a null result is not kept, so
                // the next read retries.
                if (coins == null && Values != null)
                {
                    coins = (CurrencyID)Values.GetEnumItem("b09816c5687b58c2bccf363afcafdf7c");
                }
                return coins;
            }
        }

        public static CurrencyID Diamonds
        {
            get
            {
                if (diamonds == null && Values != null)
                {
                    diamonds = (CurrencyID)Values.GetEnumItem("c308a82a1dd05556aac09b8bca000565");
                }
                return diamonds;
            }
        }
    }
}
