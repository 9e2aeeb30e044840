/*
 * Defines each Tamagotchi kind as an asset-backed enum item that combines static look-ups,
 * per-kind tuning fields and spreadsheet data. Per-kind numbers such as evolution phase, liked
 * foods and per-category evolution points come from a TamagotchiRecord fetched from
 * TamagotchiSheet. Textures and the rendered icon are built lazily on first access and kept in
 * fields. Named kinds are reached through static getters that first resolve the shared
 * TamagotchiIDs registry and then the item inside it, caching both. Lock, gift and
 * memorable-moment state are read live from player data and services on every access.
 */
using System;
using UnityEngine;
using Pelsara.Framework.Enums;
using Pelsara.MTF.Sheets;
using Pelsara.Localizations;
using Pelsara.MTF.Items.Town;
using Pelsara.MTF.Memories;
using Pelsara.Framework.Attributes;
using Pelsara.MTF.Snapshots;
using Pelsara.MTF.Snapshots.Camera;
using Pelsara.MTF.Items.Costumes;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.Framework.Services;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.MTF.Player;
using Pelsara.MTF.General;

namespace Pelsara.MTF.Gameplay
{
	public class TamagotchiID : EnumItem
	{
		/// <summary>
		/// Both aliases re-read the named getter each time, so they return null until the registry
		/// can be resolved.
		/// </summary>
		public static TamagotchiID InitialTamagotchi => Mametchi;
		public static TamagotchiID StarterTamagotchi => Egg;
		public int BathingFoamCount => bathingFoamCount;

		/// <summary>
		/// The record is fetched from TamagotchiSheet on the first access. Once SheetDownloader
		/// reports downloaded sheets, the sheet is read again on every access, so values from a
		/// later download replace the cached record.
		/// </summary>
		private TamagotchiRecord Record
		{
			get
			{
				if (record == null || SheetDownloader.HasDownloadedSheets)
				{
					record = TamagotchiSheet.Instance[this];
				}

				return record;
			}
		}

		public Texture Icon
		{
			get
			{
				// A render texture can lose its contents while the object still exists, so
				// IsCreated is checked and a released one is shot again instead of being returned.
				if (renderTexture != null && renderTexture.IsCreated())
				{
					return renderTexture;
				}

				// The icon always shows this kind without a costume, rendered at the default
				// camera location in medium size.
				GameObject prefab = CostumeItem.None.GetPrefab(this);
				renderTexture = SnapshotSystem.Renderer.ShootPrefab(prefab, SnapshotCameraLocationID.Default, SnapshotSize.Medium, null);

				return renderTexture;
			}
		}

		public bool IsLocked => Singleton<PlayerData>.Instance.IsLocked(this);
		public bool IsHoldingGift => this == Services.GiftsService.GiftingTamagotchiID;
		public bool IsInMemorableMoment => CurrentMemorableMoment != null;
		public MemorableMoment CurrentMemorableMoment => Services.TamatownMemorableMomentService.GetCurrentMomentForTamagotchi(this);
		public ILoadableTexture AvatarOldSchoolTexture
		{
			get
			{
				// The secret artwork is used only while a secret kind is still locked and has such
				// artwork assigned. Once the kind is unlocked, or when no secret artwork is
				// assigned, the regular old-school texture is returned. Each variant keeps its own
				// wrapper, so a change in lock state rebuilds neither one.
				if (isSecret && secretAvatarOldSchool != null && IsLocked)
				{
					if (secretAvatarOldSchoolTexture == null)
					{
						secretAvatarOldSchoolTexture = new PreloadedTexture(secretAvatarOldSchool);
					}

					return secretAvatarOldSchoolTexture;
				}

				if (avatarOldSchoolTexture == null)
				{
					avatarOldSchoolTexture = new PreloadedTexture(avatarOldSchool);
				}

				return avatarOldSchoolTexture;
			}
		}

		public ILoadableTexture Avatar3DTexture
		{
			get
			{
				// The wrapper is built once from avatar3D on first access, and the same instance
				// is returned afterwards.
				if (avatar3DTexture == null)
				{
					avatar3DTexture = new PreloadedTexture(avatar3D);
				}

				return avatar3DTexture;
			}
		}

		public ILoadableTexture AvatarTexture
		{
			get
			{
				// The wrapper is built once from the serialized avatar sprite and reused.
				if (avatarTexture == null)
				{
					avatarTexture = new PreloadedTexture(avatar);
				}

				return avatarTexture;
			}
		}

		public string BiographyDescription => Localization.Localize(biographyDescriptionKey, true, null);
		public string DisplayName => Name;

		[SerializeField, LocalizationKey] private string biographyDescriptionKey;
		[SerializeField] private bool isSecret;
		[SerializeField, HideIf(nameof(isSecret), false)] private TownItem onlyGainEvolutionPointsWhenItemPlaced;
		[SerializeField] private int bathingFoamCount = 50;
		/// <summary>
		/// The record and the render texture are runtime caches and are kept out of the serialized
		/// asset.
		/// </summary>
		[NonSerialized] private TamagotchiRecord record;
		[NonSerialized] private RenderTexture renderTexture;
		[SerializeField] private Texture avatarOldSchool;
		private PreloadedTexture avatarOldSchoolTexture;
		[SerializeField] private Texture secretAvatarOldSchool;
		private PreloadedTexture secretAvatarOldSchoolTexture;
		[SerializeField] private Texture avatar3D;
		private ILoadableTexture avatar3DTexture;
		[SerializeField] private Sprite avatar;
		private PreloadedTexture avatarTexture;

		public EvolutionPhaseID EvolutionPhaseID => Record.EvolutionPhaseID;
		/// <summary>
		/// Non-secret kinds always earn points. A secret kind with a linked town item earns them
		/// only while that item is placed. A secret kind with no linked item earns them freely.
		/// </summary>
		public bool CanGetEvolutionPoints
		{
			get
			{
				if (!isSecret)
				{
					return true;
				}

				if (onlyGainEvolutionPointsWhenItemPlaced != null)
				{
					return onlyGainEvolutionPointsWhenItemPlaced.IsPlaced;
				}

				return true;
			}
		}

		/// <summary>
		/// Linear scan of the record's liked foods by equality, returning on the first match.
		/// </summary>
		public bool LikesFood(FoodItem foodItem)
		{
			for (int i = 0; i < Record.Likes.Length; i++)
			{
				if (Record.Likes[i] == foodItem)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns the first liked food, in the order of the record's Likes array, whose category
		/// matches. Null entries are skipped, and null is returned when nothing matches.
		/// </summary>
		public FoodItem GetLikedFoodFromCategory(FoodCategory foodCategory)
		{
			for (int i = 0; i < Record.Likes.Length; i++)
			{
				FoodItem likedFood = Record.Likes[i];
				if (likedFood != null)
				{
					if (likedFood.FoodCategory == foodCategory)
					{
						return likedFood;
					}
				}
			}

			return null;
		}

		public bool LikesFoodCategory(FoodCategory foodCategory)
		{
			return GetLikedFoodFromCategory(foodCategory) != null;
		}

		/// <summary>
		/// Each of the six categories maps to its own record column. Any other value logs an error
		/// with this asset as context and yields 0 points instead of throwing.
		/// </summary>
		public int GetEvolutionPointsFromCategory(FoodCategory foodCategory)
		{
			if (foodCategory == FoodCategory.Fruit)
			{
				return Record.FruitEP;
			}
			else if (foodCategory == FoodCategory.Vegetables)
			{
				return Record.VegetablesEP;
			}
			else if (foodCategory == FoodCategory.Meat)
			{
				return Record.MeatEP;
			}
			else if (foodCategory == FoodCategory.Sweets)
			{
				return Record.SweetsEP;
			}
			else if (foodCategory == FoodCategory.Seafood)
			{
				return Record.SeafoodEP;
			}
			else if (foodCategory == FoodCategory.Snacks)
			{
				return Record.SnacksEP;
			}

			Debug.LogError("Unknown food category: " + foodCategory, this);
			return 0;
		}

		protected override void OnValidate()
		{
			base.OnValidate();
			// The key is rewritten on every validation, so it always follows the current Name and
			// any hand-edited value is replaced; for example, a Name of Mametchi gives
			// Biography.Mametchi.
			biographyDescriptionKey = "Biography." + Name;
		}

		/// <summary>
		/// Static caches for the registry and for each named item, filled on the first successful
		/// look-up.
		/// </summary>
		static TamagotchiIDs values;
		static TamagotchiID futabatchi;
		static TamagotchiID hoshitchi;
		static TamagotchiID meganetchi;
		static TamagotchiID nikatchi;
		static TamagotchiID hinatchi;
		static TamagotchiID soyofuwatchi;
		static TamagotchiID mokokotchi;
		static TamagotchiID mametchi;
		static TamagotchiID kuchipatchi;
		static TamagotchiID gozarutchi;
		static TamagotchiID kuromametchi;
		static TamagotchiID lovelitchi;
		static TamagotchiID memetchi;
		static TamagotchiID chamametchi;
		static TamagotchiID sebiretchi;
		static TamagotchiID egg;

		public static TamagotchiIDs Values
		{
			get
			{
				// The registry is resolved from EnumRegistry by its fixed key and cast directly,
				// so an enum of another type registered under that key makes the cast throw.
				if (values == null)
				{
					values = (TamagotchiIDs)EnumRegistry.GetEnum("064a478a85ea2dc44b29eef852f3ac87");
				}

				return values;
			}
		}
		public static TamagotchiID Futabatchi
		{
			get
			{
				// Every named getter below follows this pattern. While Values is null, the getter
				// returns null without caching. A null look-up result is retried on the next call,
				// so an item is cached only once it has been found.
				if (futabatchi == null && Values != null)
				{
					futabatchi = (TamagotchiID)Values.GetEnumItem("9b45fe969a2993b498f1a46630877cbd");
				}

				return futabatchi;
			}
		}
		public static TamagotchiID Hoshitchi
		{
			get
			{
				if (hoshitchi == null && Values != null)
				{
					hoshitchi = (TamagotchiID)Values.GetEnumItem("d9af79f69def859408ba1288376332e8");
				}

				return hoshitchi;
			}
		}
		public static TamagotchiID Meganetchi
		{
			get
			{
				if (meganetchi == null && Values != null)
				{
					meganetchi = (TamagotchiID)Values.GetEnumItem("33d03ebb209fe1c4e9bf8daf25ab95ec");
				}

				return meganetchi;
			}
		}
		public static TamagotchiID Nikatchi
		{
			get
			{
				if (nikatchi == null && Values != null)
				{
					nikatchi = (TamagotchiID)Values.GetEnumItem("9229acdbf25777245b27c1187951a4ca");
				}

				return nikatchi;
			}
		}
		public static TamagotchiID Hinatchi
		{
			get
			{
				if (hinatchi == null && Values != null)
				{
					hinatchi = (TamagotchiID)Values.GetEnumItem("2ed8d041a178baf468f26d7df71fff26");
				}

				return hinatchi;
			}
		}
		public static TamagotchiID Soyofuwatchi
		{
			get
			{
				if (soyofuwatchi == null && Values != null)
				{
					soyofuwatchi = (TamagotchiID)Values.GetEnumItem("38becdd3cd9045c488d605d526c9f9e5");
				}

				return soyofuwatchi;
			}
		}
		public static TamagotchiID Mokokotchi
		{
			get
			{
				if (mokokotchi == null && Values != null)
				{
					mokokotchi = (TamagotchiID)Values.GetEnumItem("4d1af177e38befa429a5a289185dfc81");
				}

				return mokokotchi;
			}
		}
		public static TamagotchiID Mametchi
		{
			get
			{
				if (mametchi == null && Values != null)
				{
					mametchi = (TamagotchiID)Values.GetEnumItem("fb7f9d33ef026e043ab9b356706d8e3e");
				}

				return mametchi;
			}
		}
		public static TamagotchiID Kuchipatchi
		{
			get
			{
				if (kuchipatchi == null && Values != null)
				{
					kuchipatchi = (TamagotchiID)Values.GetEnumItem("e7709005b56692f498051a1ad7a4546c");
				}

				return kuchipatchi;
			}
		}
		public static TamagotchiID Gozarutchi
		{
			get
			{
				if (gozarutchi == null && Values != null)
				{
					gozarutchi = (TamagotchiID)Values.GetEnumItem("a88067d1473f70b409ece676ef05f6e1");
				}

				return gozarutchi;
			}
		}
		public static TamagotchiID Kuromametchi
		{
			get
			{
				if (kuromametchi == null && Values != null)
				{
					kuromametchi = (TamagotchiID)Values.GetEnumItem("662d2d74bba3c594ea2af27c2e360e01");
				}

				return kuromametchi;
			}
		}
		public static TamagotchiID Lovelitchi
		{
			get
			{
				if (lovelitchi == null && Values != null)
				{
					lovelitchi = (TamagotchiID)Values.GetEnumItem("d69a914c65e620a418b2d8f699a1099e");
				}

				return lovelitchi;
			}
		}
		public static TamagotchiID Memetchi
		{
			get
			{
				if (memetchi == null && Values != null)
				{
					memetchi = (TamagotchiID)Values.GetEnumItem("255e96cb072033e4690caecae9f2804c");
				}

				return memetchi;
			}
		}
		public static TamagotchiID Chamametchi
		{
			get
			{
				if (chamametchi == null && Values != null)
				{
					chamametchi = (TamagotchiID)Values.GetEnumItem("727b14343730b264aa432328f29f6492");
				}

				return chamametchi;
			}
		}
		public static TamagotchiID Sebiretchi
		{
			get
			{
				if (sebiretchi == null && Values != null)
				{
					sebiretchi = (TamagotchiID)Values.GetEnumItem("8a38df1081e16624ead02318b410d76d");
				}

				return sebiretchi;
			}
		}
		public static TamagotchiID Egg
		{
			get
			{
				if (egg == null && Values != null)
				{
					egg = (TamagotchiID)Values.GetEnumItem("c2478a83d51dd4c43a503a367e2fa638");
				}

				return egg;
			}
		}
	}
}
