using System;
using Pelsara.Framework.Sheets;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Items.Costumes;
using Pelsara.MTF.Memories;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// One page of the photo album: a species' memorable moments, and the costume that
    /// completing all of them unlocks (none when the cell is empty).
    /// </summary>
    [Serializable]
    public class PhotoAlbumPageRecord
    {
        [SerializeField, Column(Name = "TamagotchiID")]
        private TamagotchiID tamagotchiID;

        [SerializeField, Column(Name = "MemorableMoments")]
        private MemorableMoment[] memorableMoments;

        [SerializeField, Column(Name = "Unlocks Costume", Optional = true)]
        private CostumeItem unlocksCostume;

        public TamagotchiID TamagotchiID => tamagotchiID;
        public CostumeItem UnlocksCostume => unlocksCostume;

        /// <summary>
        /// True once every moment on the page is complete.
        /// </summary>
        public bool IsComplete
        {
            get
            {
                for (int i = 0; i < memorableMoments.Length; i++)
                {
                    if (!memorableMoments[i].IsComplete)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
    }
}
