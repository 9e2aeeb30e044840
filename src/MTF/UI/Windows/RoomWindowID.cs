using System.Collections.Generic;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.Onboarding;
using UnityEngine;

namespace Pelsara.MTF.UI.Windows
{
    /// <summary>
    /// A room window: it has a button in the main buttons bar that shows the room's stat and
    /// appears once its tutorial is complete.
    /// </summary>
    public class RoomWindowID : WindowID
    {
        [SerializeField]
        private StatType statType;

        [SerializeField]
        private TutorialID showAfterTutorial;

        [SerializeField]
        private Sprite actionIcon;

        /// <summary>
        /// The rooms of the room set, in its order (the minigame windows are not among them).
        /// </summary>
        public static new IList<RoomWindowID> Values
        {
            get { return WindowID.RoomWindowIDs.Values; }
        }

        public StatType StatType
        {
            get { return statType; }
        }

        /// <summary>
        /// Null when the room button is always shown.
        /// </summary>
        public TutorialID ShowAfterTutorial
        {
            get { return showAfterTutorial; }
        }

        public Sprite ActionIcon
        {
            get { return actionIcon; }
        }
    }
}
