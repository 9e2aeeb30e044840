/*
 * Holds the album's pages as worksheet rows and answers two lookups over them, each a linear scan
 * in row order. The shared asset is loaded lazily through Instance. IsTamagotchiInAlbum tells
 * whether any page belongs to a species. FindAlbumPageUnlockingCostume returns the first page
 * whose costume matches.
 */
using System;
using Pelsara.Framework.Sheets;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Items.Costumes;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// The pages of the photo album.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = nameof(PhotoAlbumPagesSheet), menuName = "Sheets/" + nameof(PhotoAlbumPagesSheet))]
    public class PhotoAlbumPagesSheet : Sheet<PhotoAlbumPageRecord>
    {
        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=0"; }
        }

        public override string WorksheetName
        {
            get { return "Photo Album Pages"; }
        }

        /// <summary>
        /// Cached after the first successful load; while the asset cannot be found it stays null
        /// and the load is tried again on the next access.
        /// </summary>
        private static PhotoAlbumPagesSheet instance;

        public static PhotoAlbumPagesSheet Instance
        {
            get
            {
                if (instance == null)
                {
                    // The lookup uses the class name, so the asset must carry exactly that name
                    // and sit in a Resources folder.
                    instance = Resources.Load<PhotoAlbumPagesSheet>(typeof(PhotoAlbumPagesSheet).Name);
                    if (instance == null)
                    {
                        // The error is only logged; the getter still returns null to the caller.
                        Debug.LogError("There is no PhotoAlbumPagesSheet asset! Or it is not located in resources");
                    }
                }
                return instance;
            }
        }

        public bool IsTamagotchiInAlbum(TamagotchiID tamagotchiID)
        {
            for (int i = 0; i < records.Count; i++)
            {
                // Stops at the first matching row, so a species with several pages still needs
                // just one hit.
                if (records[i].TamagotchiID == tamagotchiID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The page whose completion unlocks the costume, or null when no page does.
        /// </summary>
        public PhotoAlbumPageRecord FindAlbumPageUnlockingCostume(CostumeItem costumeItem)
        {
            for (int i = 0; i < records.Count; i++)
            {
                // When several pages share a costume, the earliest row wins.
                if (records[i].UnlocksCostume == costumeItem)
                {
                    return records[i];
                }
            }
            return null;
        }
    }
}
