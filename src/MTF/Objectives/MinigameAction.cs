/*
 * Enumerated minigame actions backed by a registry asset, each linked to a MinigameID, with static
 * properties that fetch named entries lazily. Values loads the MinigameActions collection from
 * EnumRegistry by a fixed key on first use and caches it. Each named property then looks up its
 * own entry in that collection by key and caches the result in a private static field. Nothing is
 * resolved until a property is read, and while the collection is missing every named property
 * returns null until a later read finds it.
 */
using Pelsara.Framework.Enums;
using Pelsara.MTF.Minigames;
using UnityEngine;

namespace Pelsara.MTF.Objectives
{
	public class MinigameAction : EnumItem
	{
		/// <summary>
		/// Serialized link to the minigame this action belongs to; MinigameObjective reads it for
		/// its MinigameID and icon.
		/// </summary>
		[SerializeField]
		private MinigameID minigameID;

		/// <summary>
		/// Cached registry collection, null until Values first finds it.
		/// </summary>
		private static MinigameActions values;

		/// <summary>
		/// Per-item caches behind the static properties below; each starts null and is filled on
		/// the first read that finds Values non-null.
		/// </summary>
		private static MinigameAction nONE;
		private static MinigameAction mTLineClear;
        private static MinigameAction mTLevelsReached;
        private static MinigameAction mTMatchYellowGems;
        private static MinigameAction mTMatchBlueGems;
        private static MinigameAction mTMatchGreenGems;
        private static MinigameAction mTMatchPurpleGems;
        private static MinigameAction mTMatchOrangeGems;
        private static MinigameAction pTTapTilesColumnOne;
        private static MinigameAction pTTapTilesColumnTwo;
        private static MinigameAction pTTapTilesColumnThree;
        private static MinigameAction pTTapTilesColumnFour;
        private static MinigameAction pTEarnScore;
        private static MinigameAction pTEarnCoins;
        private static MinigameAction pJCollectStars;
        private static MinigameAction pJBlackHoleSunJumps;
        private static MinigameAction pJDoJumps;

        public MinigameID MinigameID
		{
			get { return minigameID; }
		}

		public static MinigameActions Values
		{
			get
			{
				// The registry is queried on every read while the result is null, so a missing
				// collection is retried rather than stored as null. The cast throws if the
				// registered enum is not a MinigameActions.
				if(values == null)
				{
					values = (MinigameActions)EnumRegistry.GetEnum("88554ba8b69dc274fa7bd880ca3bd9c5");
				}

				return values;
			}
		}

		public static MinigameAction NONE
		{
			get
			{
				// Values is checked before the lookup so that a missing collection yields null
				// here instead of a null reference exception; every property below repeats this
				// guard-and-cache pattern.
				if(nONE == null && Values != null)
				{
					nONE = (MinigameAction)Values.GetEnumItem("a356b91209728084d87eea120b39ea4d");
				}

				return nONE;
			}
		}

        /// <summary>
        /// Match-three line clear action; MinigameObjective maps it to the line clear event.
        /// </summary>
        public static MinigameAction MTLineClear
        {
            get
            {
                if (mTLineClear == null && Values != null)
                {
                    mTLineClear = (MinigameAction)Values.GetEnumItem("50096df00b75b27468d8130f5f6d6373");
                }

                return mTLineClear;
            }
        }

        /// <summary>
        /// Mapped by MinigameObjective to the match-three level completed event, so each completed
        /// level counts as progress.
        /// </summary>
        public static MinigameAction MTLevelsReached
        {
            get
            {
                if (mTLevelsReached == null && Values != null)
                {
                    mTLevelsReached = (MinigameAction)Values.GetEnumItem("c6c7f9d1cd5b55a4baf11a121b922934");
                }

                return mTLevelsReached;
            }
        }

        /// <summary>
        /// The five gem colour actions each map in MinigameObjective to the match event for their
        /// colour; the purple one is wired to the pink gem event.
        /// </summary>
        public static MinigameAction MTMatchYellowGems
        {
            get
            {
                if (mTMatchYellowGems == null && Values != null)
                {
                    mTMatchYellowGems = (MinigameAction)Values.GetEnumItem("c5973e761d90d15429536992680237aa");
                }

                return mTMatchYellowGems;
            }
        }

        public static MinigameAction MTMatchBlueGems
        {
            get
            {
                if (mTMatchBlueGems == null && Values != null)
                {
                    mTMatchBlueGems = (MinigameAction)Values.GetEnumItem("e13bcbaf53133bd489f6149aaf4d2cb4");
                }

                return mTMatchBlueGems;
            }
        }

        public static MinigameAction MTMatchGreenGems
        {
            get
            {
                if (mTMatchGreenGems == null && Values != null)
                {
                    mTMatchGreenGems = (MinigameAction)Values.GetEnumItem("62d142d5891b4184ab49330ea23fda2c");
                }

                return mTMatchGreenGems;
            }
        }

        public static MinigameAction MTMatchPurpleGems
        {
            get
            {
                if (mTMatchPurpleGems == null && Values != null)
                {
                    mTMatchPurpleGems = (MinigameAction)Values.GetEnumItem("31676b8b9c9768b47be8e4ba391340b8");
                }

                return mTMatchPurpleGems;
            }
        }

        public static MinigameAction MTMatchOrangeGems
        {
            get
            {
                if (mTMatchOrangeGems == null && Values != null)
                {
                    mTMatchOrangeGems = (MinigameAction)Values.GetEnumItem("c6be0c193a093494c83af941c152ea01");
                }

                return mTMatchOrangeGems;
            }
        }

        /// <summary>
        /// The four column actions map one to one onto the piano tiles tap events for columns 1 to
        /// 4.
        /// </summary>
        public static MinigameAction PTTapTilesColumnOne
        {
            get
            {
                if (pTTapTilesColumnOne == null && Values != null)
                {
                    pTTapTilesColumnOne = (MinigameAction)Values.GetEnumItem("ffd98c247e0379b4d9c45296974ba23b");
                }

                return pTTapTilesColumnOne;
            }
        }

        public static MinigameAction PTTapTilesColumnTwo
        {
            get
            {
                if (pTTapTilesColumnTwo == null && Values != null)
                {
                    pTTapTilesColumnTwo = (MinigameAction)Values.GetEnumItem("76c796960e1da474eb556aa296a09782");
                }

                return pTTapTilesColumnTwo;
            }
        }

        public static MinigameAction PTTapTilesColumnThree
        {
            get
            {
                if (pTTapTilesColumnThree == null && Values != null)
                {
                    pTTapTilesColumnThree = (MinigameAction)Values.GetEnumItem("85513ca0aed23314da4c0fcd39aa6f35");
                }

                return pTTapTilesColumnThree;
            }
        }

        public static MinigameAction PTTapTilesColumnFour
        {
            get
            {
                if (pTTapTilesColumnFour == null && Values != null)
                {
                    pTTapTilesColumnFour = (MinigameAction)Values.GetEnumItem("71e1c8957ac877f4a8b73b901fc67403");
                }

                return pTTapTilesColumnFour;
            }
        }

        /// <summary>
        /// Score and coin actions for the piano tiles minigame, mapped to its score earned and coin
        /// earned events.
        /// </summary>
        public static MinigameAction PTEarnScore
        {
            get
            {
                if (pTEarnScore == null && Values != null)
                {
                    pTEarnScore = (MinigameAction)Values.GetEnumItem("b26b520c62b67e748be4999175513ab9");
                }

                return pTEarnScore;
            }
        }

        public static MinigameAction PTEarnCoins
        {
            get
            {
                if (pTEarnCoins == null && Values != null)
                {
                    pTEarnCoins = (MinigameAction)Values.GetEnumItem("7e5bd6baa085e7842a437e32c4ab9a3c");
                }

                return pTEarnCoins;
            }
        }

        /// <summary>
        /// The three planet jump actions map to its star collected, black hole sun jump and planet
        /// jump events.
        /// </summary>
        public static MinigameAction PJCollectStars
        {
            get
            {
                if (pJCollectStars == null && Values != null)
                {
                    pJCollectStars = (MinigameAction)Values.GetEnumItem("ccc83ac0253cc514e939495a2fcf5c97");
                }

                return pJCollectStars;
            }
        }

        public static MinigameAction PJBlackHoleSunJumps
        {
            get
            {
                if (pJBlackHoleSunJumps == null && Values != null)
                {
                    pJBlackHoleSunJumps = (MinigameAction)Values.GetEnumItem("048c1d8679f2d2e438453cb480e17a94");
                }

                return pJBlackHoleSunJumps;
            }
        }

        public static MinigameAction PJDoJumps
        {
            get
            {
                if (pJDoJumps == null && Values != null)
                {
                    pJDoJumps = (MinigameAction)Values.GetEnumItem("2eaa5ee7809d6ae4dbf409cf2db77354");
                }

                return pJDoJumps;
            }
        }
    }
}
