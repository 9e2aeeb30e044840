/*
 * Defines one career as an enum-style asset item tied to a single species, with its outfit,
 * display-name key, GUI sprite and a list of objective records. Its lock state comes from the
 * outfit, and its completion history comes from the player data. GenerateRequirements turns the
 * records into fresh objectives tagged with the career-path source. Static accessors lazily fetch
 * the career list from the enum registry, and one specific career from that list, caching each
 * after a successful lookup.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Enums;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Localizations;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.General;
using Pelsara.MTF.Items.Costumes;
using Pelsara.MTF.Objectives;
using Pelsara.MTF.Player;
using UnityEngine;

namespace Pelsara.MTF.CareerPaths
{
    /// <summary>
    /// A career an adult pet can follow: a list of objectives to complete, and the outfit that goes
    /// with it.
    /// </summary>
    public class CareerPath : EnumItem
    {
        [SerializeField] private TamagotchiID tamagotchi;
        [SerializeField] private CostumeItem costumeItem;
        [SerializeField, LocalizationKey] private string displayNameKey;
        [SerializeField] private Sprite guiTexture;
        [SerializeField] private List<ObjectiveRecord> requirements = new List<ObjectiveRecord>();

        /// <summary>
        /// Built on the first read of GUITexture and then kept; it is not serialized, so each
        /// loaded instance builds its own.
        /// </summary>
        [NonSerialized] private PreloadedTexture guiTextureTexture;

        private static CareerPaths values;
        private static CareerPath mametchiPirate;

        public TamagotchiID Tamagotchi
        {
            get { return tamagotchi; }
        }

        /// <summary>
        /// Empty key means "CAREERPATHS." and the upper-case name.
        /// </summary>
        public string DisplayName
        {
            // For an item named "Chef" with an empty key, the key passed to Localize is
            // "CAREERPATHS.CHEF".
            get { return Localization.Localize(string.IsNullOrEmpty(displayNameKey) ? "CAREERPATHS." + Name.ToUpperInvariant() : displayNameKey); }
        }

        public ILoadableTexture GUITexture
        {
            get
            {
                if (guiTextureTexture == null)
                {
                    guiTextureTexture = new PreloadedTexture(guiTexture);
                }
                return guiTextureTexture;
            }
        }

        /// <summary>
        /// Locked while its outfit is locked.
        /// </summary>
        public bool IsLocked
        {
            // A career without an outfit is never locked.
            get { return costumeItem != null && costumeItem.IsLocked; }
        }

        public bool HasEverCompletedCareer
        {
            get { return Singleton<PlayerData>.Instance.HasCompletedCareer(this); }
        }

        /// <summary>
        /// Adds a new objective for each of the career's requirements.
        /// </summary>
        public void GenerateRequirements(List<Objective> objectives)
        {
            // Appends to the caller's list without clearing it, so objectives already in it stay
            // and come first.
            for (int i = 0; i < requirements.Count; i++)
            {
                objectives.Add(requirements[i].CreateInstance(ObjectiveSource.CareerPath));
            }
        }

        public static CareerPaths Values
        {
            get
            {
                if (values == null)
                {
                    values = (CareerPaths)EnumRegistry.GetEnum("d8b4a1c3e6f24b7e9a5c0f1e2d3b4a5c");
                }
                return values;
            }
        }

        public static CareerPath MametchiPirate
        {
            get
            {
                // The Values check skips the lookup when the registry gives no career list; a null
                // result is not cached, so later reads try again.
                if (mametchiPirate == null && Values != null)
                {
                    mametchiPirate = (CareerPath)Values.GetEnumItem("5f3c2b1a0e9d48c7b6a5f4e3d2c1b0a9");
                }
                return mametchiPirate;
            }
        }
    }
}
