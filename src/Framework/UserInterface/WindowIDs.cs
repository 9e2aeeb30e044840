using UnityEngine;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Core.ServiceLocator;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// Provide references to specific WindowIDs in a WindowIDs file.
    /// </summary>
	public partial class WindowID
	{
		/// <summary>
		/// The WindowIDs values
		/// </summary>
		private static WindowIDs values = null;
		
		/// <summary>
		/// The <see cref="WindowIDs" /> values
		/// </summary>
		public static WindowIDs Values
		{
			// Resolved once from the registry and kept for the rest of the session. A null result
			// is not cached, so every access retries until the set is registered.
			get
			{
				if ( values == null )
				{
					// The explicit cast throws if the registry holds a different set type under
					// this key.
					values = (WindowIDs) EnumRegistry.GetEnum ( "e3ca43c49d685d1479ffa0aaac867a87" );
				}
				return values;
			}
		}
		
		/// <summary>
		/// The mainButtons windowID
		/// </summary>
		private static WindowID mainButtons = null;
		
		/// <summary>
		/// The mainButtons <see cref="WindowID" />
		/// </summary>
		public static WindowID MainButtons
		{
			// Every accessor below follows the same rule. It checks Values first, so it never
			// calls GetEnumItem on a missing set and returns null instead.
			get
			{
				// A null item is not cached, so a key missing from the set is looked up again on
				// every access.
				if ( mainButtons == null && Values != null )
				{
					// The key is the item's stable identifier in the set. Renaming the property
					// does not affect lookup, but changing the key does.
					mainButtons = (WindowID) Values.GetEnumItem ( "3614684117fc4524a941ebaa1f0176fd" );
				}
				return mainButtons;
			}
		}		
		
		/// <summary>
		/// The currency windowID
		/// </summary>
		private static WindowID currency = null;
		
		/// <summary>
		/// The currency <see cref="WindowID" />
		/// </summary>
		public static WindowID Currency
		{
			get
			{
				// Same lazy pattern. The first non-null item is cached in the static field for the
				// rest of the session.
				if ( currency == null && Values != null )
				{
					// The explicit cast throws if the item stored under this key is not a
					// WindowID.
					currency = (WindowID) Values.GetEnumItem ( "5ad606e0dd6fcfd4abd3f6b85c1d4a69" );
				}
				return currency;
			}
		}		
		
		/// <summary>
		/// The evolution windowID
		/// </summary>
		private static WindowID evolution = null;
		
		/// <summary>
		/// The evolution <see cref="WindowID" />
		/// </summary>
		public static WindowID Evolution
		{
			get
			{
				if ( evolution == null && Values != null )
				{
					evolution = (WindowID) Values.GetEnumItem ( "4b137230742b8f34d95d88758ef45f67" );
				}
				return evolution;
			}
		}		
		
		/// <summary>
		/// The Floater windowID
		/// </summary>
		private static WindowID floater = null;
		
		/// <summary>
		/// The Floater <see cref="WindowID" />
		/// </summary>
		public static WindowID Floater
		{
			get
			{
				// If two threads reach this together they may both look the item up. Both get the
				// same registry entry, so the cache stays consistent.
				if ( floater == null && Values != null )
				{
					floater = (WindowID) Values.GetEnumItem ( "f72c9d9de68d4db48bbb428000012049" );
				}
				return floater;
			}
		}		
		
		/// <summary>
		/// The sendToTamatown windowID
		/// </summary>
		private static WindowID sendToTamatown = null;
		
		/// <summary>
		/// The sendToTamatown <see cref="WindowID" />
		/// </summary>
		public static WindowID SendToTamatown
		{
			get
			{
				if ( sendToTamatown == null && Values != null )
				{
					sendToTamatown = (WindowID) Values.GetEnumItem ( "c87f5918f94dac1498fef95f711440f6" );
				}
				return sendToTamatown;
			}
		}		
		
		/// <summary>
		/// The thinkingBubbleOverlay windowID
		/// </summary>
		private static WindowID thinkingBubbleOverlay = null;
		
		/// <summary>
		/// The thinkingBubbleOverlay <see cref="WindowID" />
		/// </summary>
		public static WindowID ThinkingBubbleOverlay
		{
			get
			{
				if ( thinkingBubbleOverlay == null && Values != null )
				{
					thinkingBubbleOverlay = (WindowID) Values.GetEnumItem ( "79ee8906edc928c4c9f6f6159403288d" );
				}
				return thinkingBubbleOverlay;
			}
		}		
		
		/// <summary>
		/// The eggOpening windowID
		/// </summary>
		private static WindowID eggOpening = null;
		
		/// <summary>
		/// The eggOpening <see cref="WindowID" />
		/// </summary>
		public static WindowID EggOpening
		{
			get
			{
				if ( eggOpening == null && Values != null )
				{
					eggOpening = (WindowID) Values.GetEnumItem ( "7e4085e55aa334240a145587ee526a71" );
				}
				return eggOpening;
			}
		}		
		
		/// <summary>
		/// The fullScreenFade windowID
		/// </summary>
		private static WindowID fullScreenFade = null;
		
		/// <summary>
		/// The fullScreenFade <see cref="WindowID" />
		/// </summary>
		public static WindowID FullScreenFade
		{
			get
			{
				if ( fullScreenFade == null && Values != null )
				{
					fullScreenFade = (WindowID) Values.GetEnumItem ( "2d400557ba126ee458a19f3060d400b3" );
				}
				return fullScreenFade;
			}
		}		
		
		/// <summary>
		/// The takePhoto windowID
		/// </summary>
		private static WindowID takePhoto = null;
		
		/// <summary>
		/// The takePhoto <see cref="WindowID" />
		/// </summary>
		public static WindowID TakePhoto
		{
			get
			{
				if ( takePhoto == null && Values != null )
				{
					takePhoto = (WindowID) Values.GetEnumItem ( "0ef9ae436341cd445ba882b2303ec020" );
				}
				return takePhoto;
			}
		}		
		
		/// <summary>
		/// The bathing windowID
		/// </summary>
		private static WindowID bathing = null;
		
		/// <summary>
		/// The bathing <see cref="WindowID" />
		/// </summary>
		public static WindowID Bathing
		{
			get
			{
				if ( bathing == null && Values != null )
				{
					bathing = (WindowID) Values.GetEnumItem ( "cd8efd49307f62947a0451b7febae88f" );
				}
				return bathing;
			}
		}		
		
		/// <summary>
		/// The toilet windowID
		/// </summary>
		private static WindowID toilet = null;
		
		/// <summary>
		/// The toilet <see cref="WindowID" />
		/// </summary>
		public static WindowID Toilet
		{
			get
			{
				if ( toilet == null && Values != null )
				{
					toilet = (WindowID) Values.GetEnumItem ( "adda7bad38930b44a8f19e91844b0dca" );
				}
				return toilet;
			}
		}		
		
		/// <summary>
		/// The levelUp windowID
		/// </summary>
		private static WindowID levelUp = null;
		
		/// <summary>
		/// The levelUp <see cref="WindowID" />
		/// </summary>
		public static WindowID LevelUp
		{
			get
			{
				if ( levelUp == null && Values != null )
				{
					levelUp = (WindowID) Values.GetEnumItem ( "46e63e4658c13f64f9ea95e55a7dfd4a" );
				}
				return levelUp;
			}
		}		
		
		/// <summary>
		/// The newPhoto windowID
		/// </summary>
		private static WindowID newPhoto = null;
		
		/// <summary>
		/// The newPhoto <see cref="WindowID" />
		/// </summary>
		public static WindowID NewPhoto
		{
			get
			{
				if ( newPhoto == null && Values != null )
				{
					newPhoto = (WindowID) Values.GetEnumItem ( "778ff163f449d2b408f0e1d14b18e2d9" );
				}
				return newPhoto;
			}
		}		
		
		/// <summary>
		/// The replacePhoto windowID
		/// </summary>
		private static WindowID replacePhoto = null;
		
		/// <summary>
		/// The replacePhoto <see cref="WindowID" />
		/// </summary>
		public static WindowID ReplacePhoto
		{
			get
			{
				if ( replacePhoto == null && Values != null )
				{
					replacePhoto = (WindowID) Values.GetEnumItem ( "cc80cfac02b6c704eb12b9ecfec803f3" );
				}
				return replacePhoto;
			}
		}		
		
		/// <summary>
		/// The arcade windowID
		/// </summary>
		private static WindowID arcade = null;
		
		/// <summary>
		/// The arcade <see cref="WindowID" />
		/// </summary>
		public static WindowID Arcade
		{
			get
			{
				if ( arcade == null && Values != null )
				{
					arcade = (WindowID) Values.GetEnumItem ( "038784bec8b6ab649abf2b6bd473dd65" );
				}
				return arcade;
			}
		}		
		
		/// <summary>
		/// The handOverlay windowID
		/// </summary>
		private static WindowID handOverlay = null;
		
		/// <summary>
		/// The handOverlay <see cref="WindowID" />
		/// </summary>
		public static WindowID HandOverlay
		{
			get
			{
				if ( handOverlay == null && Values != null )
				{
					handOverlay = (WindowID) Values.GetEnumItem ( "e1e1fe729fd279440b471834e5acf310" );
				}
				return handOverlay;
			}
		}		
		
		/// <summary>
		/// The levelMap windowID
		/// </summary>
		private static WindowID levelMap = null;
		
		/// <summary>
		/// The levelMap <see cref="WindowID" />
		/// </summary>
		public static WindowID LevelMap
		{
			get
			{
				if ( levelMap == null && Values != null )
				{
					levelMap = (WindowID) Values.GetEnumItem ( "e97fe68a6fa161f45ad952394402e85d" );
				}
				return levelMap;
			}
		}		
		
		/// <summary>
		/// The aRSetup windowID
		/// </summary>
		private static WindowID aRSetup = null;
		
		/// <summary>
		/// The aRSetup <see cref="WindowID" />
		/// </summary>
		public static WindowID ARSetup
		{
			get
			{
				if ( aRSetup == null && Values != null )
				{
					aRSetup = (WindowID) Values.GetEnumItem ( "9a2d211c92ecbe843ad15ef24609babd" );
				}
				return aRSetup;
			}
		}		
		
		/// <summary>
		/// The aRGiveFood windowID
		/// </summary>
		private static WindowID aRGiveFood = null;
		
		/// <summary>
		/// The aRGiveFood <see cref="WindowID" />
		/// </summary>
		public static WindowID ARGiveFood
		{
			get
			{
				if ( aRGiveFood == null && Values != null )
				{
					aRGiveFood = (WindowID) Values.GetEnumItem ( "33161edc9a9c05844a15d60d8ef67e9c" );
				}
				return aRGiveFood;
			}
		}		
		
		/// <summary>
		/// The aRIntro windowID
		/// </summary>
		private static WindowID aRIntro = null;
		
		/// <summary>
		/// The aRIntro <see cref="WindowID" />
		/// </summary>
		public static WindowID ARIntro
		{
			get
			{
				if ( aRIntro == null && Values != null )
				{
					aRIntro = (WindowID) Values.GetEnumItem ( "092ff3d128bf6d24fb904d7d136584f0" );
				}
				return aRIntro;
			}
		}		
		
		/// <summary>
		/// The aRHideAndSeek windowID
		/// </summary>
		private static WindowID aRHideAndSeek = null;
		
		/// <summary>
		/// The aRHideAndSeek <see cref="WindowID" />
		/// </summary>
		public static WindowID ARHideAndSeek
		{
			get
			{
				if ( aRHideAndSeek == null && Values != null )
				{
					aRHideAndSeek = (WindowID) Values.GetEnumItem ( "050c89661a1120e4ea6ade09dcb12ed3" );
				}
				return aRHideAndSeek;
			}
		}		
		
		/// <summary>
		/// The aREndSequence windowID
		/// </summary>
		private static WindowID aREndSequence = null;
		
		/// <summary>
		/// The aREndSequence <see cref="WindowID" />
		/// </summary>
		public static WindowID AREndSequence
		{
			get
			{
				if ( aREndSequence == null && Values != null )
				{
					aREndSequence = (WindowID) Values.GetEnumItem ( "64007162a3ebfcd4089c9a61d576defd" );
				}
				return aREndSequence;
			}
		}		
		
		/// <summary>
		/// The aRStart windowID
		/// </summary>
		private static WindowID aRStart = null;
		
		/// <summary>
		/// The aRStart <see cref="WindowID" />
		/// </summary>
		public static WindowID ARStart
		{
			get
			{
				if ( aRStart == null && Values != null )
				{
					aRStart = (WindowID) Values.GetEnumItem ( "2397a3e9dcd9a48c6be441cf8dba37ad" );
				}
				return aRStart;
			}
		}		
		
		/// <summary>
		/// The experienceMeter windowID
		/// </summary>
		private static WindowID experienceMeter = null;
		
		/// <summary>
		/// The experienceMeter <see cref="WindowID" />
		/// </summary>
		public static WindowID ExperienceMeter
		{
			get
			{
				if ( experienceMeter == null && Values != null )
				{
					experienceMeter = (WindowID) Values.GetEnumItem ( "d19e14b86e0f8d147b17f12aa9571b71" );
				}
				return experienceMeter;
			}
		}		
		
		/// <summary>
		/// The photoAlbumButton windowID
		/// </summary>
		private static WindowID photoAlbumButton = null;
		
		/// <summary>
		/// The photoAlbumButton <see cref="WindowID" />
		/// </summary>
		public static WindowID PhotoAlbumButton
		{
			get
			{
				if ( photoAlbumButton == null && Values != null )
				{
					photoAlbumButton = (WindowID) Values.GetEnumItem ( "63ce5341e88e07347a253ddc3901828a" );
				}
				return photoAlbumButton;
			}
		}		
		
		/// <summary>
		/// The defaultBackButton windowID
		/// </summary>
		private static WindowID defaultBackButton = null;
		
		/// <summary>
		/// The defaultBackButton <see cref="WindowID" />
		/// </summary>
		public static WindowID DefaultBackButton
		{
			get
			{
				if ( defaultBackButton == null && Values != null )
				{
					defaultBackButton = (WindowID) Values.GetEnumItem ( "53331734e7e21fc4eb56ccbff56233c4" );
				}
				return defaultBackButton;
			}
		}		
		
		/// <summary>
		/// The minigameScore windowID
		/// </summary>
		private static WindowID minigameScore = null;
		
		/// <summary>
		/// The minigameScore <see cref="WindowID" />
		/// </summary>
		public static WindowID MinigameScore
		{
			get
			{
				if ( minigameScore == null && Values != null )
				{
					minigameScore = (WindowID) Values.GetEnumItem ( "ddd037b0b30972d4b94b9b4fad239503" );
				}
				return minigameScore;
			}
		}		
		
		/// <summary>
		/// The careers windowID
		/// </summary>
		private static WindowID careers = null;
		
		/// <summary>
		/// The careers <see cref="WindowID" />
		/// </summary>
		public static WindowID Careers
		{
			get
			{
				if ( careers == null && Values != null )
				{
					careers = (WindowID) Values.GetEnumItem ( "a9c1e916b26bb1b4696ec89f742e1d15" );
				}
				return careers;
			}
		}		
		
		/// <summary>
		/// The alert windowID
		/// </summary>
		private static WindowID alert = null;
		
		/// <summary>
		/// The alert <see cref="WindowID" />
		/// </summary>
		public static WindowID Alert
		{
			get
			{
				if ( alert == null && Values != null )
				{
					alert = (WindowID) Values.GetEnumItem ( "8e298b91dbd927b4ba64db57bea08433" );
				}
				return alert;
			}
		}		
		
		/// <summary>
		/// The waitForTap windowID
		/// </summary>
		private static WindowID waitForTap = null;
		
		/// <summary>
		/// The waitForTap <see cref="WindowID" />
		/// </summary>
		public static WindowID WaitForTap
		{
			get
			{
				if ( waitForTap == null && Values != null )
				{
					waitForTap = (WindowID) Values.GetEnumItem ( "28ba113271c98be479afe9f49cad0ab1" );
				}
				return waitForTap;
			}
		}		
		
		/// <summary>
		/// The evolutionTree windowID
		/// </summary>
		private static WindowID evolutionTree = null;
		
		/// <summary>
		/// The evolutionTree <see cref="WindowID" />
		/// </summary>
		public static WindowID EvolutionTree
		{
			get
			{
				if ( evolutionTree == null && Values != null )
				{
					evolutionTree = (WindowID) Values.GetEnumItem ( "eea7d44b7ef8ec64ba2bd398dc3c3e6a" );
				}
				return evolutionTree;
			}
		}		
		
		/// <summary>
		/// The photoAlbumPages windowID
		/// </summary>
		private static WindowID photoAlbumPages = null;
		
		/// <summary>
		/// The photoAlbumPages <see cref="WindowID" />
		/// </summary>
		public static WindowID PhotoAlbumPages
		{
			get
			{
				if ( photoAlbumPages == null && Values != null )
				{
					photoAlbumPages = (WindowID) Values.GetEnumItem ( "c50d59d00b014b549ad0d3117fbb9ed5" );
				}
				return photoAlbumPages;
			}
		}		
		
		/// <summary>
		/// The albumMoment windowID
		/// </summary>
		private static WindowID albumMoment = null;
		
		/// <summary>
		/// The albumMoment <see cref="WindowID" />
		/// </summary>
		public static WindowID AlbumMoment
		{
			get
			{
				if ( albumMoment == null && Values != null )
				{
					albumMoment = (WindowID) Values.GetEnumItem ( "f84d7efeb141b874daf606ebbf13e913" );
				}
				return albumMoment;
			}
		}		
		
		/// <summary>
		/// The watchAdDialog windowID
		/// </summary>
		private static WindowID watchAdDialog = null;
		
		/// <summary>
		/// The watchAdDialog <see cref="WindowID" />
		/// </summary>
		public static WindowID WatchAdDialog
		{
			get
			{
				if ( watchAdDialog == null && Values != null )
				{
					watchAdDialog = (WindowID) Values.GetEnumItem ( "8c03cacc10743b6479691b371390a8d1" );
				}
				return watchAdDialog;
			}
		}		
		
		/// <summary>
		/// The adRewards windowID
		/// </summary>
		private static WindowID adRewards = null;
		
		/// <summary>
		/// The adRewards <see cref="WindowID" />
		/// </summary>
		public static WindowID AdRewards
		{
			get
			{
				if ( adRewards == null && Values != null )
				{
					adRewards = (WindowID) Values.GetEnumItem ( "f246fd3c82f012e47956c8366d479226" );
				}
				return adRewards;
			}
		}		
		
		/// <summary>
		/// The reward windowID
		/// </summary>
		private static WindowID reward = null;
		
		/// <summary>
		/// The reward <see cref="WindowID" />
		/// </summary>
		public static WindowID Reward
		{
			get
			{
				if ( reward == null && Values != null )
				{
					reward = (WindowID) Values.GetEnumItem ( "465df6027b19b494b86bd8b4bed22802" );
				}
				return reward;
			}
		}		
		
		/// <summary>
		/// The evolutionButton windowID
		/// </summary>
		private static WindowID evolutionButton = null;
		
		/// <summary>
		/// The evolutionButton <see cref="WindowID" />
		/// </summary>
		public static WindowID EvolutionButton
		{
			get
			{
				if ( evolutionButton == null && Values != null )
				{
					evolutionButton = (WindowID) Values.GetEnumItem ( "a668f5380c99b144889f56a51942c9fb" );
				}
				return evolutionButton;
			}
		}		
		
		/// <summary>
		/// The tamagotchiSelection windowID
		/// </summary>
		private static WindowID tamagotchiSelection = null;
		
		/// <summary>
		/// The tamagotchiSelection <see cref="WindowID" />
		/// </summary>
		public static WindowID TamagotchiSelection
		{
			get
			{
				if ( tamagotchiSelection == null && Values != null )
				{
					tamagotchiSelection = (WindowID) Values.GetEnumItem ( "707c003e57150bb4a8d0e235096ab876" );
				}
				return tamagotchiSelection;
			}
		}		
		
		/// <summary>
		/// The townItemShop windowID
		/// </summary>
		private static WindowID townItemShop = null;
		
		/// <summary>
		/// The townItemShop <see cref="WindowID" />
		/// </summary>
		public static WindowID TownItemShop
		{
			get
			{
				if ( townItemShop == null && Values != null )
				{
					townItemShop = (WindowID) Values.GetEnumItem ( "f06d61eedec6bcc459e11a949d64573c" );
				}
				return townItemShop;
			}
		}		
		
		/// <summary>
		/// The createProfile windowID
		/// </summary>
		private static WindowID createProfile = null;
		
		/// <summary>
		/// The createProfile <see cref="WindowID" />
		/// </summary>
		public static WindowID CreateProfile
		{
			get
			{
				if ( createProfile == null && Values != null )
				{
					createProfile = (WindowID) Values.GetEnumItem ( "eae5e8224b52ff74780b0d8c9c4a5534" );
				}
				return createProfile;
			}
		}		
		
		/// <summary>
		/// The welcomeToTamatown windowID
		/// </summary>
		private static WindowID welcomeToTamatown = null;
		
		/// <summary>
		/// The welcomeToTamatown <see cref="WindowID" />
		/// </summary>
		public static WindowID WelcomeToTamatown
		{
			get
			{
				if ( welcomeToTamatown == null && Values != null )
				{
					welcomeToTamatown = (WindowID) Values.GetEnumItem ( "44fe251a8a2a8e74d9e9a46126cd291c" );
				}
				return welcomeToTamatown;
			}
		}		
		
		/// <summary>
		/// The speechBubbleOverlay windowID
		/// </summary>
		private static WindowID speechBubbleOverlay = null;
		
		/// <summary>
		/// The speechBubbleOverlay <see cref="WindowID" />
		/// </summary>
		public static WindowID SpeechBubbleOverlay
		{
			get
			{
				if ( speechBubbleOverlay == null && Values != null )
				{
					speechBubbleOverlay = (WindowID) Values.GetEnumItem ( "e21e179a4fd3e934dba13eee3ed8dbf4" );
				}
				return speechBubbleOverlay;
			}
		}		
		
		/// <summary>
		/// The speechDialogOverlay windowID
		/// </summary>
		private static WindowID speechDialogOverlay = null;
		
		/// <summary>
		/// The speechDialogOverlay <see cref="WindowID" />
		/// </summary>
		public static WindowID SpeechDialogOverlay
		{
			get
			{
				if ( speechDialogOverlay == null && Values != null )
				{
					speechDialogOverlay = (WindowID) Values.GetEnumItem ( "ac56226be3deac148a94cb841cd1f87a" );
				}
				return speechDialogOverlay;
			}
		}		
		
		/// <summary>
		/// The settings windowID
		/// </summary>
		private static WindowID settings = null;
		
		/// <summary>
		/// The settings <see cref="WindowID" />
		/// </summary>
		public static WindowID Settings
		{
			get
			{
				if ( settings == null && Values != null )
				{
					settings = (WindowID) Values.GetEnumItem ( "ef1e4671ebeb4c34293e4e592322c77a" );
				}
				return settings;
			}
		}		
		
		/// <summary>
		/// The manualItemUnlock windowID
		/// </summary>
		private static WindowID manualItemUnlock = null;
		
		/// <summary>
		/// The manualItemUnlock <see cref="WindowID" />
		/// </summary>
		public static WindowID ManualItemUnlock
		{
			get
			{
				if ( manualItemUnlock == null && Values != null )
				{
					manualItemUnlock = (WindowID) Values.GetEnumItem ( "6257b585c638e034b850608be7e5844b" );
				}
				return manualItemUnlock;
			}
		}		
		
		/// <summary>
		/// The convertCoins windowID
		/// </summary>
		private static WindowID convertCoins = null;
		
		/// <summary>
		/// The convertCoins <see cref="WindowID" />
		/// </summary>
		public static WindowID ConvertCoins
		{
			get
			{
				if ( convertCoins == null && Values != null )
				{
					convertCoins = (WindowID) Values.GetEnumItem ( "9614027aa576f4e438cbdff794dc0128" );
				}
				return convertCoins;
			}
		}		
		
		/// <summary>
		/// The tamatownCareerCeremony windowID
		/// </summary>
		private static WindowID tamatownCareerCeremony = null;
		
		/// <summary>
		/// The tamatownCareerCeremony <see cref="WindowID" />
		/// </summary>
		public static WindowID TamatownCareerCeremony
		{
			get
			{
				if ( tamatownCareerCeremony == null && Values != null )
				{
					// Same lazy pattern as the accessors above.
					tamatownCareerCeremony = (WindowID) Values.GetEnumItem ( "0725f4733398f66419e05f8559464998" );
				}
				return tamatownCareerCeremony;
			}
		}		
		
		/// <summary>
		/// The matchThreeHelp windowID
		/// </summary>
		private static WindowID matchThreeHelp = null;
		
		/// <summary>
		/// The matchThreeHelp <see cref="WindowID" />
		/// </summary>
		public static WindowID MatchThreeHelp
		{
			get
			{
				if ( matchThreeHelp == null && Values != null )
				{
					matchThreeHelp = (WindowID) Values.GetEnumItem ( "d51543bfafb17124889ff5fe92567653" );
				}
				return matchThreeHelp;
			}
		}		
		
		/// <summary>
		/// The levelNodePopup windowID
		/// </summary>
		private static WindowID levelNodePopup = null;
		
		/// <summary>
		/// The levelNodePopup <see cref="WindowID" />
		/// </summary>
		public static WindowID LevelNodePopup
		{
			get
			{
				if ( levelNodePopup == null && Values != null )
				{
					levelNodePopup = (WindowID) Values.GetEnumItem ( "7cf02a03dea83794b8c3f51186489e78" );
				}
				return levelNodePopup;
			}
		}		
		
		/// <summary>
		/// The tamagotchiInfo windowID
		/// </summary>
		private static WindowID tamagotchiInfo = null;
		
		/// <summary>
		/// The tamagotchiInfo <see cref="WindowID" />
		/// </summary>
		public static WindowID TamagotchiInfo
		{
			get
			{
				if ( tamagotchiInfo == null && Values != null )
				{
					tamagotchiInfo = (WindowID) Values.GetEnumItem ( "f630d17050ddef54fb960ceed81683a6" );
				}
				return tamagotchiInfo;
			}
		}		
		
		/// <summary>
		/// The leaderboard windowID
		/// </summary>
		private static WindowID leaderboard = null;
		
		/// <summary>
		/// The leaderboard <see cref="WindowID" />
		/// </summary>
		public static WindowID Leaderboard
		{
			get
			{
				if ( leaderboard == null && Values != null )
				{
					leaderboard = (WindowID) Values.GetEnumItem ( "4966c83d90bc4234ead3cfb65c9c92ed" );
				}
				return leaderboard;
			}
		}		
		
		/// <summary>
		/// The termsOfService windowID
		/// </summary>
		private static WindowID termsOfService = null;
		
		/// <summary>
		/// The termsOfService <see cref="WindowID" />
		/// </summary>
		public static WindowID TermsOfService
		{
			get
			{
				if ( termsOfService == null && Values != null )
				{
					termsOfService = (WindowID) Values.GetEnumItem ( "ec5fe91d0384f5946a96fae16461f279" );
				}
				return termsOfService;
			}
		}		
		
		/// <summary>
		/// The credits windowID
		/// </summary>
		private static WindowID credits = null;
		
		/// <summary>
		/// The credits <see cref="WindowID" />
		/// </summary>
		public static WindowID Credits
		{
			get
			{
				if ( credits == null && Values != null )
				{
					// Same lazy pattern as the accessors above.
					credits = (WindowID) Values.GetEnumItem ( "a2368259b19e93643ac9e7295e9eb6c3" );
				}
				return credits;
			}
		}		
	}
}
