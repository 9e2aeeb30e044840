/*
 * Describes one arcade minigame as a serialized enum item: a localization key for its name, the
 * window to open and an icon sprite. Static properties fetch the MinigameIDs list from
 * EnumRegistry by a fixed key, and each named game from that list, caching them in static fields
 * so later reads skip the lookup.
 */
using System;
using Pelsara.Framework.Enums;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using UnityEngine;

namespace Pelsara.MTF.Minigames
{
    /// <summary>
    /// One minigame of the arcade: its name, its icon and the window that plays it.
    /// </summary>
    public class MinigameID : EnumItem
    {
        [SerializeField, LocalizationKey] private string displayNameKey;
        [SerializeField] private WindowID targetWindowId;
        [SerializeField] private Sprite guiTexture;

        /// <summary>
        /// Not saved with the asset; it is built from guiTexture on the first GUITexture read.
        /// </summary>
        [NonSerialized] private PreloadedTexture guiTextureTexture;

        /// <summary>
        /// Static caches shared by all instances; each stays null until its property first finds a
        /// value.
        /// </summary>
        private static MinigameIDs values;
        private static MinigameID matchThree;
        private static MinigameID pianoTiles;
        private static MinigameID planetHop;

        public string DisplayName
        {
            // The name is looked up on every read rather than stored.
            get { return Localization.Localize(displayNameKey); }
        }

        /// <summary>
        /// The window that opens the game; its environment is the minigame's scene.
        /// </summary>
        public WindowID TargetWindowId
        {
            get { return targetWindowId; }
        }

        public ILoadableTexture GUITexture
        {
            get
            {
                // The sprite is wrapped once; later reads return the same wrapper.
                if (guiTextureTexture == null)
                {
                    guiTextureTexture = new PreloadedTexture(guiTexture);
                }
                return guiTextureTexture;
            }
        }

        public static MinigameIDs Values
        {
            get
            {
                if (values == null)
                {
                    // A null result is not kept, so the next read asks the registry again.
                    values = (MinigameIDs)EnumRegistry.GetEnum("39d6478f0ca3556f81f963fa7ae0294a");
                }
                return values;
            }
        }

        public static MinigameID MatchThree
        {
            get
            {
                // Without the list, this returns null and tries again on a later read; PianoTiles
                // and PlanetHop follow the same pattern.
                if (matchThree == null && Values != null)
                {
                    matchThree = (MinigameID)Values.GetEnumItem("789446667e2e59e184e8681c31415d9e");
                }
                return matchThree;
            }
        }

        public static MinigameID PianoTiles
        {
            get
            {
                if (pianoTiles == null && Values != null)
                {
                    pianoTiles = (MinigameID)Values.GetEnumItem("7ca61ee0913f5438adbeb533a4e37fea");
                }
                return pianoTiles;
            }
        }

        public static MinigameID PlanetHop
        {
            get
            {
                if (planetHop == null && Values != null)
                {
                    planetHop = (MinigameID)Values.GetEnumItem("4cb7f359d3135c239b3d1aeb493498ab");
                }
                return planetHop;
            }
        }
    }
}
