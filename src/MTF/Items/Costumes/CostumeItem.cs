/*
 * Describes a costume item: which Tamagotchis it fits and with which prefab, whether the shop
 * hides it, and how it gets locked and unlocked. Per-costume data comes from CostumesSheet and the
 * unlocking album page comes from PhotoAlbumPagesSheet; both are fetched lazily and cached in
 * non-serialized fields. A costume counts as unlocked once it is purchased, when no album page
 * unlocks it, or once that page is complete, and skipping the requirement is priced in diamonds
 * from the sheet record. In the editor, validation logs any Tamagotchi listed twice, and static
 * properties resolve the costume collection and each named costume through EnumRegistry.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.Snapshots;
using Pelsara.MTF.Snapshots.Camera;
using Pelsara.MTF.Unlocking;

using UnityEngine;
using UnityEngine.Serialization;

using Pelsara.Framework.Enums;

namespace Pelsara.MTF.Items.Costumes
{
    public class CostumeItem : Item, ISkippableUnlockable
    {
        /// <summary>
        /// Pairs one Tamagotchi with the prefab it wears for this costume; a costume holds one
        /// entry for each Tamagotchi it fits.
        /// </summary>
        [Serializable]
        public class TargetData
        {
    		#region Fields

    		[SerializeField]
    		private TamagotchiID tamagotchi;

		    [SerializeField]
		    private GameObject prefab;

    		#endregion // Fields

    		public TamagotchiID Tamagotchi { get { return this.tamagotchi; } }
            public GameObject Prefab { get { return this.prefab; } }
        }

        #region Fields

        /// <summary>
        /// Snapshot image built on first access from the first target prefab; it lives only in
        /// memory.
        /// </summary>
        [NonSerialized]
        private SnapshotTexture guiTexture;

        [SerializeField]
        [Tooltip("Bathing suits are costumes but cannot be selected in the store")]
        [FormerlySerializedAs("excludeFromClothingStore")]
        private bool excludeFromShop;

        /// <summary>
        /// Order matters: the first entry's prefab is used for the GUI snapshot, and lookups by
        /// Tamagotchi return the first matching entry.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("fitsTamagotchis")]
        private TargetData[] targetDatas;

		/// <summary>
		/// Cached sheet record, replaced by the CostumeRecord property as described there.
		/// </summary>
		[NonSerialized]
		private CostumeRecord costumeRecord;

        /// <summary>
        /// Cached copy of the Tamagotchi IDs in targetDatas, in the same order, built by
        /// TargetTamagotchis.
        /// </summary>
        [NonSerialized]
        private TamagotchiID[] targetTamagotchis;

        /// <summary>
        /// Cached album page that unlocks this costume; a null search result is not kept, so the
        /// search is repeated.
        /// </summary>
        [NonSerialized]
        private PhotoAlbumPageRecord unlockedByPhotoAlbumPage;

		private static CostumeItems values;

    	private static CostumeItem chamametchiBunny;
    	private static CostumeItem chamametchiExplorer;
    	private static CostumeItem chamametchiFighter;
    	private static CostumeItem gozarutchiChef;
    	private static CostumeItem gozarutchiHula;
    	private static CostumeItem gozarutchiKnight;
    	private static CostumeItem kuchipatchiAstronaut;
    	private static CostumeItem kuchipatchiGentleman;
    	private static CostumeItem kuchipatchiHippy;
    	private static CostumeItem kuromametchiDJ;
    	private static CostumeItem kuromametchiPunk;
    	private static CostumeItem kuromametchiSporty;
    	private static CostumeItem lovelitchiPrincess;
    	private static CostumeItem lovelitchiReporter;
    	private static CostumeItem lovelitchiSkater;
    	private static CostumeItem mametchiDetective;
    	private static CostumeItem mametchiPirate;
    	private static CostumeItem mametchiSuperhero;
    	private static CostumeItem memetchiFashionista;
    	private static CostumeItem memetchiGardener;
    	private static CostumeItem memetchiSinger;
    	private static CostumeItem none;
    	private static CostumeItem sebiretchiPilot;
    	private static CostumeItem sebiretchiSailor;
    	private static CostumeItem sebiretchiTiger;
    	private static CostumeItem sebiretchiWitch;
    	private static CostumeItem bathingSuit;

		#endregion // Fields

        #region Properties

        public override ILoadableTexture GUITexture
        {
            get
            {
                if (this.guiTexture == null)
                {
                    // Requires at least one target entry, because indexing an empty targetDatas
                    // throws.
                    this.guiTexture = new SnapshotTexture(this.targetDatas[0].Prefab, SnapshotCameraLocationID.Default, SnapshotSize.Medium, true);
                }
                return this.guiTexture;
            }
        }

        /// <summary>
        /// CostumeItems reads this when it builds the per-Tamagotchi lists, and flagged costumes
        /// are left out of them.
        /// </summary>
        public bool ExcludeFromShop { get { return this.excludeFromShop; } }

        private CostumeRecord CostumeRecord
        {
        	get
        	{
        		// While SheetDownloader.HasDownloadedSheets is true, the record is fetched again
        		// on every access so downloaded values replace the cached one; otherwise only the
        		// first access looks it up.
        		if (this.costumeRecord == null || SheetDownloader.HasDownloadedSheets)
        		{
        			this.costumeRecord = CostumesSheet.Instance[this];
        		}
        		return this.costumeRecord;
        	}
        }

        public IList<TamagotchiID> TargetTamagotchis
        {
            get
            {
                // Outside play mode the array is rebuilt on every access so inspector edits show
                // at once; during play it is built only once. For example, entries for two
                // Tamagotchis give a two-element array in the same order.
                if (this.targetTamagotchis == null || !Application.isPlaying)
                {
                    this.targetTamagotchis = new TamagotchiID[this.targetDatas.Length];
                    for (var i = 0; i < this.targetDatas.Length; i++)
                    {
                        this.targetTamagotchis[i] = this.targetDatas[i].Tamagotchi;
                    }
                }
                return this.targetTamagotchis;
            }
        }

        public PhotoAlbumPageRecord UnlockedByPhotoAlbumPage
        {
            get
            {
                // When no album page unlocks this costume the search returns null and runs again
                // on the next access.
                if (this.unlockedByPhotoAlbumPage == null)
                {
                    this.unlockedByPhotoAlbumPage = PhotoAlbumPagesSheet.Instance.FindAlbumPageUnlockingCostume(this);
                }
                return this.unlockedByPhotoAlbumPage;
            }
        }

        /// <summary>
        /// The base Item reads its record through CostumeRecord, so the same refresh rule applies.
        /// </summary>
        protected override IItemRecord ItemRecord { get { return this.CostumeRecord; } }

        public override bool IsLocked
        {
            get
            {
                // A purchase unlocks the costume whatever the state of any album page.
                if (PlayerData.Instance.IsPurchaseUnlocked(this))
                {
                    return false;
                }
                // Costumes that no album page unlocks count as unlocked. This call also fills
                // unlockedByPhotoAlbumPage, which the next return reads directly.
                if (this.UnlockedByPhotoAlbumPage == null)
                {
                    return false;
                }
                return !this.unlockedByPhotoAlbumPage.IsComplete;
            }
        }

        /// <summary>
        /// Turns the sheet's skip cost into a diamond price; reading CostumeRecord may trigger a
        /// sheet lookup.
        /// </summary>
        public Price SkipRequirementCost { get { return Price.Currency(CurrencyID.Diamonds, this.CostumeRecord.SkipRequirementCost); } }

        #endregion // Properties


    	#region Methods

        /// <summary>
        /// Linear scan over targetDatas; it returns false when there are no entries.
        /// </summary>
        public bool FitsTamagotchi(TamagotchiID tamagotchiID)
        {
            for (var i = 0; i < this.targetDatas.Length; i++)
            {
                if (tamagotchiID == this.targetDatas[i].Tamagotchi)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the prefab of the first entry for this Tamagotchi, or null when the costume does
        /// not fit it.
        /// </summary>
        public GameObject GetPrefab(TamagotchiID tamagotchiID)
        {
            for (var i = 0; i < this.targetDatas.Length; i++)
            {
                if (tamagotchiID == this.targetDatas[i].Tamagotchi)
                {
                    return this.targetDatas[i].Prefab;
                }
            }
            return null;
        }

        protected override void OnValidate()
        {
            base.OnValidate();

            // There is nothing to check until the array exists.
            if (this.targetDatas == null)
            {
                return;
            }

            for (var i = 0; i < this.targetDatas.Length; i++)
            {
                var targetData = this.targetDatas[i];
                // Null entries are skipped rather than compared.
                if (targetData == null)
                {
                    continue;
                }
                // An entry without a Tamagotchi is not checked for duplicates.
                if (targetData.Tamagotchi == null)
                {
                    continue;
                }

                // Each entry is compared only with later ones, so every duplicated pair is logged
                // once. For example, the same ID at indices 0, 1 and 2 gives the pairs (0,1),
                // (0,2) and (1,2), which is three errors.
                for (var j = i + 1; j < this.targetDatas.Length; j++)
                {
                    var otherTargetData = this.targetDatas[j];
                    if (otherTargetData == null)
                    {
                        continue;
                    }

                    if (targetData.Tamagotchi == otherTargetData.Tamagotchi)
                    {
                        // This only logs: the duplicate stays in the array, and FitsTamagotchi and
                        // GetPrefab keep returning the first match.
                        Debug.LogErrorFormat(
                            this, "{0} registered twice for the same costume", targetData.Tamagotchi.Name);
                    }
                }
            }
        }

    	public static CostumeItems Values
    	{
    		get
    		{
    			// Looked up once and cached; a null result is retried on the next access.
    			if (values == null)
    			{
    				values = (CostumeItems)EnumRegistry.GetEnum("1ceeb10a036305f43ba644590fd6811f");
    			}
    			return values;
    		}
    	}

    	public static CostumeItem ChamametchiBunny
    	{
    		get
    		{
    			// Every named costume follows this pattern: it is fetched from Values by its
    			// identifier on first use and cached in its static field, and while Values is
    			// unavailable it returns null and retries on a later access.
    			if (chamametchiBunny == null && Values != null)
    			{
    				chamametchiBunny = (CostumeItem)Values.GetEnumItem("b5b2f922f326f2b4e9fcb26062f233e0");
    			}
    			return chamametchiBunny;
    		}
    	}

    	public static CostumeItem ChamametchiExplorer
    	{
    		get
    		{
    			if (chamametchiExplorer == null && Values != null)
    			{
    				chamametchiExplorer = (CostumeItem)Values.GetEnumItem("bf6acb0aac31df145b194f2377431cff");
    			}
    			return chamametchiExplorer;
    		}
    	}

    	public static CostumeItem ChamametchiFighter
    	{
    		get
    		{
    			if (chamametchiFighter == null && Values != null)
    			{
    				chamametchiFighter = (CostumeItem)Values.GetEnumItem("9d34fb28d26377d459ac4db32c863be2");
    			}
    			return chamametchiFighter;
    		}
    	}

    	public static CostumeItem GozarutchiChef
    	{
    		get
    		{
    			if (gozarutchiChef == null && Values != null)
    			{
    				gozarutchiChef = (CostumeItem)Values.GetEnumItem("f70dc2427aba998478f290364478c2d9");
    			}
    			return gozarutchiChef;
    		}
    	}

    	public static CostumeItem GozarutchiHula
    	{
    		get
    		{
    			if (gozarutchiHula == null && Values != null)
    			{
    				gozarutchiHula = (CostumeItem)Values.GetEnumItem("2b84424eccdd34d48b4abf2436e9c308");
    			}
    			return gozarutchiHula;
    		}
    	}

    	public static CostumeItem GozarutchiKnight
    	{
    		get
    		{
    			if (gozarutchiKnight == null && Values != null)
    			{
    				gozarutchiKnight = (CostumeItem)Values.GetEnumItem("79000bb00013efe4ea22cd063e3f2c1f");
    			}
    			return gozarutchiKnight;
    		}
    	}

    	public static CostumeItem KuchipatchiAstronaut
    	{
    		get
    		{
    			if (kuchipatchiAstronaut == null && Values != null)
    			{
    				kuchipatchiAstronaut = (CostumeItem)Values.GetEnumItem("ea38c11d4e17ba943a3d0bc8dd4c8afe");
    			}
    			return kuchipatchiAstronaut;
    		}
    	}

    	public static CostumeItem KuchipatchiGentleman
    	{
    		get
    		{
    			if (kuchipatchiGentleman == null && Values != null)
    			{
    				kuchipatchiGentleman = (CostumeItem)Values.GetEnumItem("51121e2254edc8649a346688cba7945d");
    			}
    			return kuchipatchiGentleman;
    		}
    	}

    	public static CostumeItem KuchipatchiHippy
    	{
    		get
    		{
    			if (kuchipatchiHippy == null && Values != null)
    			{
    				kuchipatchiHippy = (CostumeItem)Values.GetEnumItem("46abcedffd982a846866e1e7004a3d18");
    			}
    			return kuchipatchiHippy;
    		}
    	}

    	public static CostumeItem KuromametchiDJ
    	{
    		get
    		{
    			if (kuromametchiDJ == null && Values != null)
    			{
    				kuromametchiDJ = (CostumeItem)Values.GetEnumItem("f77b03924be8a554893deb260e9e51fd");
    			}
    			return kuromametchiDJ;
    		}
    	}

    	public static CostumeItem KuromametchiPunk
    	{
    		get
    		{
    			if (kuromametchiPunk == null && Values != null)
    			{
    				kuromametchiPunk = (CostumeItem)Values.GetEnumItem("da0ae0e2ff3f107478e3ced5ade0010a");
    			}
    			return kuromametchiPunk;
    		}
    	}

    	public static CostumeItem KuromametchiSporty
    	{
    		get
    		{
    			if (kuromametchiSporty == null && Values != null)
    			{
    				kuromametchiSporty = (CostumeItem)Values.GetEnumItem("9cef8d728f408584a986073537cfa886");
    			}
    			return kuromametchiSporty;
    		}
    	}

    	public static CostumeItem LovelitchiPrincess
    	{
    		get
    		{
    			if (lovelitchiPrincess == null && Values != null)
    			{
    				lovelitchiPrincess = (CostumeItem)Values.GetEnumItem("3f24b8ad2841bba4785ab55fc303a675");
    			}
    			return lovelitchiPrincess;
    		}
    	}

    	public static CostumeItem LovelitchiReporter
    	{
    		get
    		{
    			if (lovelitchiReporter == null && Values != null)
    			{
    				lovelitchiReporter = (CostumeItem)Values.GetEnumItem("acbf35888ecc3524483bcdc52ddac7df");
    			}
    			return lovelitchiReporter;
    		}
    	}

    	public static CostumeItem LovelitchiSkater
    	{
    		get
    		{
    			if (lovelitchiSkater == null && Values != null)
    			{
    				lovelitchiSkater = (CostumeItem)Values.GetEnumItem("810a0948aa011ce49881129c284b9030");
    			}
    			return lovelitchiSkater;
    		}
    	}

    	public static CostumeItem MametchiDetective
    	{
    		get
    		{
    			if (mametchiDetective == null && Values != null)
    			{
    				mametchiDetective = (CostumeItem)Values.GetEnumItem("7c52e99624217c54d9c9abac24c18e3e");
    			}
    			return mametchiDetective;
    		}
    	}

    	public static CostumeItem MametchiPirate
    	{
    		get
    		{
    			if (mametchiPirate == null && Values != null)
    			{
    				mametchiPirate = (CostumeItem)Values.GetEnumItem("c73669e290479144db8fae7dd186933f");
    			}
    			return mametchiPirate;
    		}
    	}

    	public static CostumeItem MametchiSuperhero
    	{
    		get
    		{
    			if (mametchiSuperhero == null && Values != null)
    			{
    				mametchiSuperhero = (CostumeItem)Values.GetEnumItem("f54fa5453d28ca84789d48559e0132eb");
    			}
    			return mametchiSuperhero;
    		}
    	}

    	public static CostumeItem MemetchiFashionista
    	{
    		get
    		{
    			if (memetchiFashionista == null && Values != null)
    			{
    				memetchiFashionista = (CostumeItem)Values.GetEnumItem("38ae3ff3630a4c344ae7d30c5f7108f3");
    			}
    			return memetchiFashionista;
    		}
    	}

    	public static CostumeItem MemetchiGardener
    	{
    		get
    		{
    			if (memetchiGardener == null && Values != null)
    			{
    				memetchiGardener = (CostumeItem)Values.GetEnumItem("d41b5b4e650a9c54da2da754846eaaef");
    			}
    			return memetchiGardener;
    		}
    	}

    	public static CostumeItem MemetchiSinger
    	{
    		get
    		{
    			if (memetchiSinger == null && Values != null)
    			{
    				memetchiSinger = (CostumeItem)Values.GetEnumItem("455a23ce59043c746ab1079b37ec912e");
    			}
    			return memetchiSinger;
    		}
    	}

    	public static CostumeItem None
    	{
    		get
    		{
    			// None is resolved like the others, as an ordinary entry of Values rather than a
    			// null value.
    			if (none == null && Values != null)
    			{
    				none = (CostumeItem)Values.GetEnumItem("4ab77df570e8ebd4db80f5b88b531509");
    			}
    			return none;
    		}
    	}

    	public static CostumeItem SebiretchiPilot
    	{
    		get
    		{
    			if (sebiretchiPilot == null && Values != null)
    			{
    				sebiretchiPilot = (CostumeItem)Values.GetEnumItem("cd068dca033bdcf4396992811f2efccf");
    			}
    			return sebiretchiPilot;
    		}
    	}

    	public static CostumeItem SebiretchiSailor
    	{
    		get
    		{
    			if (sebiretchiSailor == null && Values != null)
    			{
    				sebiretchiSailor = (CostumeItem)Values.GetEnumItem("b2b11b5df64651844ab93ed14f4fae6d");
    			}
    			return sebiretchiSailor;
    		}
    	}

    	public static CostumeItem SebiretchiTiger
    	{
    		get
    		{
    			if (sebiretchiTiger == null && Values != null)
    			{
    				sebiretchiTiger = (CostumeItem)Values.GetEnumItem("5acb153bfeda23d42aa1306fab02c622");
    			}
    			return sebiretchiTiger;
    		}
    	}

    	public static CostumeItem SebiretchiWitch
    	{
    		get
    		{
    			if (sebiretchiWitch == null && Values != null)
    			{
    				sebiretchiWitch = (CostumeItem)Values.GetEnumItem("4d8e67c0454f831469e920833fc92c29");
    			}
    			return sebiretchiWitch;
    		}
    	}

    	public static CostumeItem BathingSuit
    	{
    		get
    		{
    			if (bathingSuit == null && Values != null)
    			{
    				bathingSuit = (CostumeItem)Values.GetEnumItem("27744a9f70e150143a49cef9863c4af5");
    			}
    			return bathingSuit;
    		}
    	}

    	#endregion // Methods
    }
}
