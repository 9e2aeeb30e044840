/*
 * Declares a fixed table of named localization keys. Each public static readonly field holds a
 * LocalizationKey made from an upper-case string literal shaped as SECTION.NAME, so callers refer
 * to a text entry through a field the compiler checks instead of retyping the string. The class
 * has no methods and no mutable state, and nothing in it reads its own fields. Keys are grouped by
 * section prefix, but several prefixes come back in separate runs further down, so searching for
 * one prefix can miss part of its set.
 */
namespace Pelsara.Localizations
{
    /// <summary>
    /// A static class cannot be instantiated, so every key is reached through the type name, as in
    /// LocalizationKeys.GeneralLoading. The fields are static readonly rather than const. Their
    /// initializers run once, in the order they are written, when the type is initialized, and no
    /// code outside that initialization can assign them. Because readonly fields are not
    /// compile-time constants, these keys cannot be used as switch case labels, attribute arguments
    /// or default parameter values.
    /// </summary>
    public static class LocalizationKeys
    {
        /// <summary>
        /// The string literal is the value that callers receive; the C# field name is only a
        /// handle. Renaming a field leaves the key untouched. Editing the literal changes the value
        /// seen by every reader of the field. Every literal in this class is upper case and
        /// contains at least one dot, so a new key should keep that shape to sit with the rest.
        /// </summary>
        public static readonly LocalizationKey GeneralLoading                           = "GENERAL.LOADING";
        public static readonly LocalizationKey GeneralError                             = "GENERAL.ERROR";
        /// <summary>
        /// The APPLICATION prefix holds exactly two keys, a title and a message. They are declared
        /// next to each other so the pair can be found in one place.
        /// </summary>
        public static readonly LocalizationKey ApplicationQuitTitle                     = "APPLICATION.QUITTITLE";
        public static readonly LocalizationKey ApplicationQuitMessage                   = "APPLICATION.QUITMESSAGE";
        /// <summary>
        /// NOTIFICATIONS keys run from here to COMEBACK. TITLE is the one shared entry, and the
        /// others each carry one state name such as SLEEPING, HUNGER or EVOLUTION after the prefix.
        /// </summary>
        public static readonly LocalizationKey NotificationsTitle                       = "NOTIFICATIONS.TITLE";
        public static readonly LocalizationKey NotificationsSleeping                    = "NOTIFICATIONS.SLEEPING";
        public static readonly LocalizationKey NotificationsHunger                      = "NOTIFICATIONS.HUNGER";
        public static readonly LocalizationKey NotificationsEvolution                   = "NOTIFICATIONS.EVOLUTION";
        /// <summary>
        /// These three gift keys are the only literals in the class with a second dot,
        /// NOTIFICATIONS.GIFTS.BRACKETn. Any code that splits a key at its first dot will get
        /// GIFTS.BRACKET1 as the name part, not BRACKET1. The suffix runs from 1 to 3 with nothing
        /// in between.
        /// </summary>
        public static readonly LocalizationKey NotificationsGiftsBracket1               = "NOTIFICATIONS.GIFTS.BRACKET1";
        public static readonly LocalizationKey NotificationsGiftsBracket2               = "NOTIFICATIONS.GIFTS.BRACKET2";
        public static readonly LocalizationKey NotificationsGiftsBracket3               = "NOTIFICATIONS.GIFTS.BRACKET3";
        /// <summary>
        /// COMEBACK closes the NOTIFICATIONS run. No other NOTIFICATIONS keys appear later in the
        /// class.
        /// </summary>
        public static readonly LocalizationKey NotificationsComeBack                    = "NOTIFICATIONS.COMEBACK";
        /// <summary>
        /// The STARTWINDOW prefix holds two keys. The field name expands the AR in the second key
        /// only as far as its own spelling, PlayARDemo, while the literal is written PLAYARDEMO.
        /// </summary>
        public static readonly LocalizationKey StartWindowStartGame                     = "STARTWINDOW.STARTGAME";
        public static readonly LocalizationKey StartWindowPlayARDemo                    = "STARTWINDOW.PLAYARDEMO";
        /// <summary>
        /// The five EVOLUTION keys are separate from EVOLUTIONPHASE, EVOLUTIONCATEGORY,
        /// EVOLUTIONTREE and EVOLVEWINDOW further down. The text before the first dot must match
        /// exactly for two keys to share a section, so a prefix that merely begins with the same
        /// letters is a different section.
        /// </summary>
        public static readonly LocalizationKey EvolutionTamagotchiIsReadyToEvolve       = "EVOLUTION.TAMAGOTCHIISREADYTOEVOLVE";
        public static readonly LocalizationKey EvolutionTapToEvolve                     = "EVOLUTION.TAPTOEVOLVE";
        public static readonly LocalizationKey EvolutionEvolutionStart                  = "EVOLUTION.EVOLUTIONSTART";
        public static readonly LocalizationKey EvolutionBecomes                         = "EVOLUTION.BECOMES";
        public static readonly LocalizationKey EvolutionNew                             = "EVOLUTION.NEW";
        /// <summary>
        /// EGGOPENING has a single key here. The onboarding keys about the egg use the ONBOARDING
        /// prefix instead, from EGGOPENINGOPENIT onward.
        /// </summary>
        public static readonly LocalizationKey EggOpeningTapTheEgg                      = "EGGOPENING.TAPTHEEGG";
        /// <summary>
        /// The field name repeats the section in camel case and then the key name, which gives
        /// SendToTamatownGoingToTamatown for SENDTOTAMATOWN.GOINGTOTAMATOWN. Every field in the
        /// class is built from the same two parts.
        /// </summary>
        public static readonly LocalizationKey SendToTamatownGoingToTamatown            = "SENDTOTAMATOWN.GOINGTOTAMATOWN";
        /// <summary>
        /// SHOPPING holds only BUY. The shop screens below use their own prefixes, such as
        /// FOODSHOP, ROOMITEMSHOP, TOWNITEMSHOP, CLOTHINGSHOP, FASHIONSTORE and STORE, rather than
        /// nesting under SHOPPING.
        /// </summary>
        public static readonly LocalizationKey ShoppingBuy                              = "SHOPPING.BUY";
        /// <summary>
        /// PHOTOALBUM has only a TITLE key. The album description used on the selection screen sits
        /// under TAMAGOTCHISELECTION.PHOTOALBUMDESCRIPTION.
        /// </summary>
        public static readonly LocalizationKey PhotoAlbumTitle                          = "PHOTOALBUM.TITLE";
        /// <summary>
        /// The four FOODSHOP keys form two pairs. TITLE and CLOSE cover the screen, and UNLOCKTITLE
        /// and UNLOCKMESSAGE form a title-and-message pair in the same shape that CLOTHINGSHOP and
        /// TOWNITEMSHOP repeat further down.
        /// </summary>
        public static readonly LocalizationKey FoodShopTitle                            = "FOODSHOP.TITLE";
        public static readonly LocalizationKey FoodShopClose                            = "FOODSHOP.CLOSE";
        public static readonly LocalizationKey FoodShopUnlockTitle                      = "FOODSHOP.UNLOCKTITLE";
        public static readonly LocalizationKey FoodShopUnlockMessage                    = "FOODSHOP.UNLOCKMESSAGE";
        /// <summary>
        /// ARCADE keys run through REFILLENERGYDIALOGMESSAGE. ARCADEWINDOW.NOENERGY further down is
        /// a separate prefix even though it starts with the same word.
        /// </summary>
        public static readonly LocalizationKey ArcadeTitle                              = "ARCADE.TITLE";
        public static readonly LocalizationKey ArcadeClose                              = "ARCADE.CLOSE";
        /// <summary>
        /// Three related keys extend DAILYCHALLENGES with a suffix: COMPLETE, COMPLETEDESCRIPTION
        /// and the singular DAILYCHALLENGEREWARD. The reward key drops the S, so building it by
        /// appending REWARD to the first key would produce a different string.
        /// </summary>
        public static readonly LocalizationKey ArcadeDailyChallenges                    = "ARCADE.DAILYCHALLENGES";
        public static readonly LocalizationKey ArcadeDailyChallengesComplete            = "ARCADE.DAILYCHALLENGESCOMPLETE";
        public static readonly LocalizationKey ArcadeDailyChallengesCompleteDescription = "ARCADE.DAILYCHALLENGESCOMPLETEDESCRIPTION";
        public static readonly LocalizationKey ArcadeDailyChallengeReward               = "ARCADE.DAILYCHALLENGEREWARD";
        /// <summary>
        /// A title and message pair, declared in that order, like the other dialog pairs in this
        /// class.
        /// </summary>
        public static readonly LocalizationKey ArcadeRefillEnergyDialogTitle            = "ARCADE.REFILLENERGYDIALOGTITLE";
        public static readonly LocalizationKey ArcadeRefillEnergyDialogMessage          = "ARCADE.REFILLENERGYDIALOGMESSAGE";
        /// <summary>
        /// ROOMITEMSHOP holds only PICKANITEM. TOWNITEMSHOP.PICKANITEM further down has the same
        /// name part under a different prefix, so the two are distinct keys.
        /// </summary>
        public static readonly LocalizationKey RoomItemShopPickAnItem                   = "ROOMITEMSHOP.PICKANITEM";
        /// <summary>
        /// The ACTIVITIES run is the largest block of plain status keys and continues to
        /// USETHESHOWER. The first three each carry NEEDSTO followed by a single need.
        /// </summary>
        public static readonly LocalizationKey ActivitiesNeedsToSleep                   = "ACTIVITIES.NEEDSTOSLEEP";
        public static readonly LocalizationKey ActivitiesNeedsToPoop                    = "ACTIVITIES.NEEDSTOPOOP";
        public static readonly LocalizationKey ActivitiesNeedsToEat                     = "ACTIVITIES.NEEDSTOEAT";
        /// <summary>
        /// EXTRACOINS and EXTRADIAMONDS are parallel keys that differ only in the currency word.
        /// </summary>
        public static readonly LocalizationKey ActivitiesExtraCoins                     = "ACTIVITIES.EXTRACOINS";
        public static readonly LocalizationKey ActivitiesExtraDiamonds                  = "ACTIVITIES.EXTRADIAMONDS";
        /// <summary>
        /// NOURGENCY is followed by three NOT keys, HUNGRY, DIRTY and SLEEPY. Each of these mirrors
        /// one of the NEEDSTO keys above, except that NEEDSTOPOOP is paired with NOTDIRTY rather
        /// than a matching word.
        /// </summary>
        public static readonly LocalizationKey ActivitiesNoUrgency                      = "ACTIVITIES.NOURGENCY";
        public static readonly LocalizationKey ActivitiesNotHungry                      = "ACTIVITIES.NOTHUNGRY";
        public static readonly LocalizationKey ActivitiesNotDirty                       = "ACTIVITIES.NOTDIRTY";
        public static readonly LocalizationKey ActivitiesNotSleepy                      = "ACTIVITIES.NOTSLEEPY";
        /// <summary>
        /// PLAYGAMECOOLDOWN, SLEEPYNESSRECOVERED and NOTENOUGHDIAMONDS each stand alone without a
        /// paired key. The spelling inside SLEEPYNESSRECOVERED is part of the value and must be
        /// copied exactly wherever the key is written out.
        /// </summary>
        public static readonly LocalizationKey ActivitiesPlayGameCooldown               = "ACTIVITIES.PLAYGAMECOOLDOWN";
        public static readonly LocalizationKey ActivitiesSleepynessRecovered            = "ACTIVITIES.SLEEPYNESSRECOVERED";
        public static readonly LocalizationKey ActivitiesNotEnoughDiamonds              = "ACTIVITIES.NOTENOUGHDIAMONDS";
        /// <summary>
        /// ALLCLEAN and ALLDONE share the ALL stem. ONBOARDING.SLEEPINGALLCLEAN further down is a
        /// different key under another prefix.
        /// </summary>
        public static readonly LocalizationKey ActivitiesAllClean                       = "ACTIVITIES.ALLCLEAN";
        public static readonly LocalizationKey ActivitiesAllDone                        = "ACTIVITIES.ALLDONE";
        /// <summary>
        /// TAP and KEEPTAPPING are followed by two further ACTIVITIES keys, GRABSOAP and
        /// USETHESHOWER, which close the ACTIVITIES prefix. No later field uses it.
        /// </summary>
        public static readonly LocalizationKey ActivitiesTap                            = "ACTIVITIES.TAP";
        public static readonly LocalizationKey ActivitiesKeepTapping                    = "ACTIVITIES.KEEPTAPPING";
        public static readonly LocalizationKey ActivitiesGrabSoap                       = "ACTIVITIES.GRABSOAP";
        public static readonly LocalizationKey ActivitiesUseTheShower                   = "ACTIVITIES.USETHESHOWER";
        /// <summary>
        /// These five LEVELUP keys are the first of two runs under that prefix. LEVELUP.LEVELUP and
        /// LEVELUP.UNLOCKEDITEM appear much further down. UNLOCKED and UNLOCKEDITEM differ only by
        /// their suffix.
        /// </summary>
        public static readonly LocalizationKey LevelUpYouBecomeLevel                    = "LEVELUP.YOUBECOMELEVEL";
        public static readonly LocalizationKey LevelUpUnlocked                          = "LEVELUP.UNLOCKED";
        /// <summary>
        /// UNLOCKEDATNEXTLEVEL and UNLOCKATLEVEL are distinct strings even though the words are
        /// close. One uses UNLOCKED, the other UNLOCK.
        /// </summary>
        public static readonly LocalizationKey LevelUpUnlockedAtNextLevel               = "LEVELUP.UNLOCKEDATNEXTLEVEL";
        public static readonly LocalizationKey LevelUpUnlockAtLevel                     = "LEVELUP.UNLOCKATLEVEL";
        public static readonly LocalizationKey LevelUpNothingToUnlock                   = "LEVELUP.NOTHINGTOUNLOCK";
        /// <summary>
        /// REWARDS holds only TAPTOCONTINUE. Other tap prompts are spread across EVOLUTION,
        /// EGGOPENING, SCORESCREEN and EVOLVEWINDOW, each with its own wording.
        /// </summary>
        public static readonly LocalizationKey RewardsTapToContinue                     = "REWARDS.TAPTOCONTINUE";
        /// <summary>
        /// The four LEVELINFORMATION keys are declared together. NOCONNECTION here is separate from
        /// ADS.NOCONNECTIONERROR and STORE.NOCONNECTIONERROR, which end in ERROR.
        /// </summary>
        public static readonly LocalizationKey LevelInformationLevel                    = "LEVELINFORMATION.LEVEL";
        public static readonly LocalizationKey LevelInformationFacebookFriends          = "LEVELINFORMATION.FACEBOOKFRIENDS";
        public static readonly LocalizationKey LevelInformationCoinsReward              = "LEVELINFORMATION.COINSREWARD";
        public static readonly LocalizationKey LevelInformationNoConnection             = "LEVELINFORMATION.NOCONNECTION";
        /// <summary>
        /// The EVOLUTIONPHASE keys list EGG, BABY, TODDLER, TEEN and ADULT in that order, then
        /// TAMATOWN two lines down. The order of the fields has no effect on their values.
        /// </summary>
        public static readonly LocalizationKey EvolutionPhaseEgg                        = "EVOLUTIONPHASE.EGG";
        public static readonly LocalizationKey EvolutionPhaseBaby                       = "EVOLUTIONPHASE.BABY";
        public static readonly LocalizationKey EvolutionPhaseToddler                    = "EVOLUTIONPHASE.TODDLER";
        public static readonly LocalizationKey EvolutionPhaseTeen                       = "EVOLUTIONPHASE.TEEN";
        public static readonly LocalizationKey EvolutionPhaseAdult                      = "EVOLUTIONPHASE.ADULT";
        /// <summary>
        /// The field name begins with EvolutionCategory and the literal uses the EVOLUTIONCATEGORY
        /// prefix, although it sits inside the EVOLUTIONPHASE run. Lookups by prefix will not find
        /// it under EVOLUTIONPHASE.
        /// </summary>
        public static readonly LocalizationKey EvolutionCategoryBabyAndToddlers         = "EVOLUTIONCATEGORY.BABYANDTODDLERS";
        /// <summary>
        /// TAMATOWN appears here as a name part under EVOLUTIONPHASE. On the next line it appears
        /// as its own prefix, TAMATOWN.POPULATIONSIGN.
        /// </summary>
        public static readonly LocalizationKey EvolutionPhaseTamatown                   = "EVOLUTIONPHASE.TAMATOWN";
        public static readonly LocalizationKey TamatownPopulationSign                   = "TAMATOWN.POPULATIONSIGN";
        /// <summary>
        /// These four keys use the singular MEMORABLEMOMENT prefix, the same one as the numbered
        /// and career moment keys further down. The plural MEMORABLEMOMENTS prefix later in the
        /// class is a separate section.
        /// </summary>
        public static readonly LocalizationKey MemorableMomentReplace                   = "MEMORABLEMOMENT.REPLACE";
        public static readonly LocalizationKey MemorableMomentWith                      = "MEMORABLEMOMENT.WITH";
        public static readonly LocalizationKey MemorableMomentShareTitle                = "MEMORABLEMOMENT.SHARETITLE";
        public static readonly LocalizationKey MemorableMomentShareRequest              = "MEMORABLEMOMENT.SHAREREQUEST";
        /// <summary>
        /// There are thirty-one FOODITEM keys, running to MAIS. The FOODCATEGORY keys further down
        /// are a separate prefix, so nothing in these strings links an item to its category.
        /// </summary>
        public static readonly LocalizationKey FoodItemCarrot                           = "FOODITEM.CARROT";
        public static readonly LocalizationKey FoodItemChicken                          = "FOODITEM.CHICKEN";
        public static readonly LocalizationKey FoodItemMeatball                         = "FOODITEM.MEATBALL";
        public static readonly LocalizationKey FoodItemMeatSkewer                       = "FOODITEM.MEATSKEWER";
        public static readonly LocalizationKey FoodItemSausage                          = "FOODITEM.SAUSAGE";
        public static readonly LocalizationKey FoodItemSteak                            = "FOODITEM.STEAK";
        public static readonly LocalizationKey FoodItemApple                            = "FOODITEM.APPLE";
        public static readonly LocalizationKey FoodItemBanana                           = "FOODITEM.BANANA";
        public static readonly LocalizationKey FoodItemCherries                         = "FOODITEM.CHERRIES";
        public static readonly LocalizationKey FoodItemOrange                           = "FOODITEM.ORANGE";
        public static readonly LocalizationKey FoodItemStrawberry                       = "FOODITEM.STRAWBERRY";
        public static readonly LocalizationKey FoodItemWatermelon                       = "FOODITEM.WATERMELON";
        public static readonly LocalizationKey FoodItemCrabCake                         = "FOODITEM.CRABCAKE";
        public static readonly LocalizationKey FoodItemSushiroll                        = "FOODITEM.SUSHIROLL";
        public static readonly LocalizationKey FoodItemGrilledSalmon                    = "FOODITEM.GRILLEDSALMON";
        public static readonly LocalizationKey FoodItemShrimp                           = "FOODITEM.SHRIMP";
        public static readonly LocalizationKey FoodItemNigiri                           = "FOODITEM.NIGIRI";
        public static readonly LocalizationKey FoodItemFries                            = "FOODITEM.FRIES";
        public static readonly LocalizationKey FoodItemHamburger                        = "FOODITEM.HAMBURGER";
        public static readonly LocalizationKey FoodItemHotdog                           = "FOODITEM.HOTDOG";
        public static readonly LocalizationKey FoodItemPizza                            = "FOODITEM.PIZZA";
        public static readonly LocalizationKey FoodItemTortilla                         = "FOODITEM.TORTILLA";
        public static readonly LocalizationKey FoodItemCake                             = "FOODITEM.CAKE";
        public static readonly LocalizationKey FoodItemChocolate                        = "FOODITEM.CHOCOLATE";
        public static readonly LocalizationKey FoodItemCookie                           = "FOODITEM.COOKIE";
        public static readonly LocalizationKey FoodItemIcecream                         = "FOODITEM.ICECREAM";
        public static readonly LocalizationKey FoodItemLollipop                         = "FOODITEM.LOLLIPOP";
        public static readonly LocalizationKey FoodItemBellPepper                       = "FOODITEM.BELLPEPPER";
        public static readonly LocalizationKey FoodItemBroccoli                         = "FOODITEM.BROCCOLI";
        public static readonly LocalizationKey FoodItemCucumber                         = "FOODITEM.CUCUMBER";
        /// <summary>
        /// MAIS is the last FOODITEM key. Its field name FoodItemMais follows the same camel-case
        /// rule as the others.
        /// </summary>
        public static readonly LocalizationKey FoodItemMais                             = "FOODITEM.MAIS";
        /// <summary>
        /// COSTUMEITEM.NONE is the first of twenty-eight COSTUMEITEM keys. The other twenty-seven
        /// join a character name to an outfit word.
        /// </summary>
        public static readonly LocalizationKey CostumeItemNone                          = "COSTUMEITEM.NONE";
        /// <summary>
        /// The outfits are grouped by character: four Chamametchi, three Gozarutchi, three
        /// Kuchipatchi, three Kuromametchi, four Lovelitchi, three Mametchi, three Memetchi and
        /// four Sebiretchi, which makes twenty-seven. The names are joined without separators, as
        /// in CHAMAMETCHIBATHINGSUIT.
        /// </summary>
        public static readonly LocalizationKey CostumeItemChamametchiBathingsuit        = "COSTUMEITEM.CHAMAMETCHIBATHINGSUIT";
        public static readonly LocalizationKey CostumeItemChamametchiBunny              = "COSTUMEITEM.CHAMAMETCHIBUNNY";
        public static readonly LocalizationKey CostumeItemChamametchiExplorer           = "COSTUMEITEM.CHAMAMETCHIEXPLORER";
        public static readonly LocalizationKey CostumeItemChamametchiFighter            = "COSTUMEITEM.CHAMAMETCHIFIGHTER";
        public static readonly LocalizationKey CostumeItemGozarutchiChef                = "COSTUMEITEM.GOZARUTCHICHEF";
        /// <summary>
        /// The Gozarutchi outfit key ends in HAWAII. The matching career moment key further down
        /// ends in HULA, so the two lists do not line up name for name.
        /// </summary>
        public static readonly LocalizationKey CostumeItemGozarutchiHawaii              = "COSTUMEITEM.GOZARUTCHIHAWAII";
        public static readonly LocalizationKey CostumeItemGozarutchiKnight              = "COSTUMEITEM.GOZARUTCHIKNIGHT";
        public static readonly LocalizationKey CostumeItemKuchipatchiAstronaut          = "COSTUMEITEM.KUCHIPATCHIASTRONAUT";
        public static readonly LocalizationKey CostumeItemKuchipatchiGentleman          = "COSTUMEITEM.KUCHIPATCHIGENTLEMAN";
        public static readonly LocalizationKey CostumeItemKuchipatchiHippy              = "COSTUMEITEM.KUCHIPATCHIHIPPY";
        public static readonly LocalizationKey CostumeItemKuromametchiDJ                = "COSTUMEITEM.KUROMAMETCHIDJ";
        public static readonly LocalizationKey CostumeItemKuromametchiPunk              = "COSTUMEITEM.KUROMAMETCHIPUNK";
        public static readonly LocalizationKey CostumeItemKuromametchiSporty            = "COSTUMEITEM.KUROMAMETCHISPORTY";
        public static readonly LocalizationKey CostumeItemLovelitchiBathingsuit         = "COSTUMEITEM.LOVELITCHIBATHINGSUIT";
        public static readonly LocalizationKey CostumeItemLovelitchiPrincess            = "COSTUMEITEM.LOVELITCHIPRINCESS";
        public static readonly LocalizationKey CostumeItemLovelitchiReporter            = "COSTUMEITEM.LOVELITCHIREPORTER";
        public static readonly LocalizationKey CostumeItemLovelitchiSkater              = "COSTUMEITEM.LOVELITCHISKATER";
        public static readonly LocalizationKey CostumeItemMametchiDetective             = "COSTUMEITEM.MAMETCHIDETECTIVE";
        public static readonly LocalizationKey CostumeItemMametchiPirate                = "COSTUMEITEM.MAMETCHIPIRATE";
        public static readonly LocalizationKey CostumeItemMametchiSuperhero             = "COSTUMEITEM.MAMETCHISUPERHERO";
        public static readonly LocalizationKey CostumeItemMemetchiFashionista           = "COSTUMEITEM.MEMETCHIFASHIONISTA";
        public static readonly LocalizationKey CostumeItemMemetchiGardener              = "COSTUMEITEM.MEMETCHIGARDENER";
        public static readonly LocalizationKey CostumeItemMemetchiSinger                = "COSTUMEITEM.MEMETCHISINGER";
        public static readonly LocalizationKey CostumeItemSebiretchiPilot               = "COSTUMEITEM.SEBIRETCHIPILOT";
        public static readonly LocalizationKey CostumeItemSebiretchiSailor              = "COSTUMEITEM.SEBIRETCHISAILOR";
        public static readonly LocalizationKey CostumeItemSebiretchiTiger               = "COSTUMEITEM.SEBIRETCHITIGER";
        public static readonly LocalizationKey CostumeItemSebiretchiWitch               = "COSTUMEITEM.SEBIRETCHIWITCH";
        /// <summary>
        /// The six CAREERPATHS keys are separate from the CAREERPROGRESS keys further down.
        /// FOODCATEGORYEATEN and FOODITEMEATEN reuse the FOODCATEGORY and FOODITEM words inside the
        /// name part only, not as prefixes.
        /// </summary>
        public static readonly LocalizationKey CareerPathsWhatWillYouBecome             = "CAREERPATHS.WHATWILLYOUBECOME";
        public static readonly LocalizationKey CareerPathsProgressText                  = "CAREERPATHS.PROGRESSTEXT";
        public static readonly LocalizationKey CareerPathsFoodCategoryEaten             = "CAREERPATHS.FOODCATEGORYEATEN";
        public static readonly LocalizationKey CareerPathsFoodItemEaten                 = "CAREERPATHS.FOODITEMEATEN";
        public static readonly LocalizationKey CareerPathsGamesPlayed                   = "CAREERPATHS.GAMESPLAYED";
        public static readonly LocalizationKey CareerPathsOutfit                        = "CAREERPATHS.OUTFIT";
        /// <summary>
        /// MINIGAME names three games, MATCHTHREE, PLANETHOP and PIANOTILES. MATCHTHREE and
        /// PIANOTILES also appear as prefixes of their own, while PLANETHOP does not.
        /// </summary>
        public static readonly LocalizationKey MinigameMatchThree                       = "MINIGAME.MATCHTHREE";
        public static readonly LocalizationKey MinigamePlanetHop                        = "MINIGAME.PLANETHOP";
        public static readonly LocalizationKey MinigamePianoTiles                       = "MINIGAME.PIANOTILES";
        /// <summary>
        /// RETRY shares the MINIGAME prefix with the three game names but is not a game.
        /// MEMORABLEMOMENTS.RETRY further down is a different key.
        /// </summary>
        public static readonly LocalizationKey MinigameRetry                            = "MINIGAME.RETRY";
        /// <summary>
        /// There are six FOODCATEGORY keys. VEGETABLES, SWEETS and SNACKS are plural, while FRUIT,
        /// MEAT and SEAFOOD are not, so a category key cannot be formed by appending S to a word.
        /// </summary>
        public static readonly LocalizationKey FoodCategoryFruit                        = "FOODCATEGORY.FRUIT";
        public static readonly LocalizationKey FoodCategoryVegetables                   = "FOODCATEGORY.VEGETABLES";
        public static readonly LocalizationKey FoodCategoryMeat                         = "FOODCATEGORY.MEAT";
        public static readonly LocalizationKey FoodCategorySweets                       = "FOODCATEGORY.SWEETS";
        public static readonly LocalizationKey FoodCategorySeafood                      = "FOODCATEGORY.SEAFOOD";
        public static readonly LocalizationKey FoodCategorySnacks                       = "FOODCATEGORY.SNACKS";
        /// <summary>
        /// The MATCHTHREE run continues to HELPTITLE. Several name parts have a twin that ends in
        /// AMOUNT, such as MOVESLEFT and MOVESLEFTAMOUNT, TARGETSCORE and TARGETSCOREAMOUNT, and
        /// BONUSSCORE and BONUSSCOREAMOUNT. Each twin is a separate string.
        /// </summary>
        public static readonly LocalizationKey MatchThreeMovesLeft                      = "MATCHTHREE.MOVESLEFT";
        public static readonly LocalizationKey MatchThreeScore                          = "MATCHTHREE.SCORE";
        public static readonly LocalizationKey MatchThreeCoins                          = "MATCHTHREE.COINS";
        public static readonly LocalizationKey MatchThreeCoinsGained                    = "MATCHTHREE.COINSGAINED";
        /// <summary>
        /// MATCHTHREE.HIGHSCORE and SCORESCREEN.HIGHSCORE share the name part HIGHSCORE under
        /// different prefixes, so they are two distinct keys.
        /// </summary>
        public static readonly LocalizationKey MatchThreeHighScore                      = "MATCHTHREE.HIGHSCORE";
        public static readonly LocalizationKey MatchThreeLevel                          = "MATCHTHREE.LEVEL";
        /// <summary>
        /// TARGETSCOREAMOUNT is declared before TARGETSCORE, and BONUSSCOREAMOUNT comes after
        /// MOVESLEFTAMOUNT. The declaration order does not keep the twins together, so search for
        /// both names when changing one.
        /// </summary>
        public static readonly LocalizationKey MatchThreeTargetScoreAmount              = "MATCHTHREE.TARGETSCOREAMOUNT";
        public static readonly LocalizationKey MatchThreeBonusScore                     = "MATCHTHREE.BONUSSCORE";
        public static readonly LocalizationKey MatchThreeTargetScore                    = "MATCHTHREE.TARGETSCORE";
        public static readonly LocalizationKey MatchThreeStageComplete                  = "MATCHTHREE.STAGECOMPLETE";
        public static readonly LocalizationKey MatchThreeMovesLeftAmount                = "MATCHTHREE.MOVESLEFTAMOUNT";
        public static readonly LocalizationKey MatchThreeBonusScoreAmount               = "MATCHTHREE.BONUSSCOREAMOUNT";
        /// <summary>
        /// ROWREMOVER, BOMB, OR, COLORBOMB and COLORBOMBINFO sit together. OR is a single
        /// connecting word stored as its own key.
        /// </summary>
        public static readonly LocalizationKey MatchThreeRowRemover                     = "MATCHTHREE.ROWREMOVER";
        public static readonly LocalizationKey MatchThreeBomb                           = "MATCHTHREE.BOMB";
        public static readonly LocalizationKey MatchThreeOr                             = "MATCHTHREE.OR";
        public static readonly LocalizationKey MatchThreeColorBomb                      = "MATCHTHREE.COLORBOMB";
        public static readonly LocalizationKey MatchThreeColorBombInfo                  = "MATCHTHREE.COLORBOMBINFO";
        /// <summary>
        /// HELPTITLE closes the MATCHTHREE prefix. The MatchThree onboarding keys further down use
        /// the ONBOARDING prefix instead.
        /// </summary>
        public static readonly LocalizationKey MatchThreeHelpTitle                      = "MATCHTHREE.HELPTITLE";
        /// <summary>
        /// PIANOTILES has only TAPME. The PianoTiles requirement and onboarding keys live under
        /// MINIGAMEREQUIREMENT and ONBOARDING.
        /// </summary>
        public static readonly LocalizationKey PianoTilesTapMe                          = "PIANOTILES.TAPME";
        /// <summary>
        /// NEWMOMENT is the first of the singular MEMORABLEMOMENT keys in this long run, followed
        /// by numbered keys per character and then career keys, ending at CHAMAMETCHIEXPLORER.
        /// </summary>
        public static readonly LocalizationKey MemorableMomentNewMoment                 = "MEMORABLEMOMENT.NEWMOMENT";
        /// <summary>
        /// Each numbered key is a character name followed by a two-digit index starting at 01. The
        /// upper bound differs by character: six for Chamametchi, Gozarutchi, Kuchipatchi,
        /// Kuromametchi, Lovelitchi, Mametchi, Memetchi and Sebiretchi; five for Hinatchi,
        /// Mokokotchi, Nikatchi and Soyofuwatchi; and three for Hoshitchi and Meganetchi.
        /// </summary>
        public static readonly LocalizationKey MemorableMomentChamametchi01             = "MEMORABLEMOMENT.CHAMAMETCHI01";
        public static readonly LocalizationKey MemorableMomentChamametchi02             = "MEMORABLEMOMENT.CHAMAMETCHI02";
        public static readonly LocalizationKey MemorableMomentChamametchi03             = "MEMORABLEMOMENT.CHAMAMETCHI03";
        public static readonly LocalizationKey MemorableMomentChamametchi04             = "MEMORABLEMOMENT.CHAMAMETCHI04";
        public static readonly LocalizationKey MemorableMomentChamametchi05             = "MEMORABLEMOMENT.CHAMAMETCHI05";
        public static readonly LocalizationKey MemorableMomentChamametchi06             = "MEMORABLEMOMENT.CHAMAMETCHI06";
        public static readonly LocalizationKey MemorableMomentGozarutchi01              = "MEMORABLEMOMENT.GOZARUTCHI01";
        public static readonly LocalizationKey MemorableMomentGozarutchi02              = "MEMORABLEMOMENT.GOZARUTCHI02";
        public static readonly LocalizationKey MemorableMomentGozarutchi03              = "MEMORABLEMOMENT.GOZARUTCHI03";
        public static readonly LocalizationKey MemorableMomentGozarutchi04              = "MEMORABLEMOMENT.GOZARUTCHI04";
        public static readonly LocalizationKey MemorableMomentGozarutchi05              = "MEMORABLEMOMENT.GOZARUTCHI05";
        public static readonly LocalizationKey MemorableMomentGozarutchi06              = "MEMORABLEMOMENT.GOZARUTCHI06";
        /// <summary>
        /// Hinatchi stops at 05. A loop that builds keys from 01 to 06 for every character would
        /// produce strings that have no field here.
        /// </summary>
        public static readonly LocalizationKey MemorableMomentHinatchi01                = "MEMORABLEMOMENT.HINATCHI01";
        public static readonly LocalizationKey MemorableMomentHinatchi02                = "MEMORABLEMOMENT.HINATCHI02";
        public static readonly LocalizationKey MemorableMomentHinatchi03                = "MEMORABLEMOMENT.HINATCHI03";
        public static readonly LocalizationKey MemorableMomentHinatchi04                = "MEMORABLEMOMENT.HINATCHI04";
        public static readonly LocalizationKey MemorableMomentHinatchi05                = "MEMORABLEMOMENT.HINATCHI05";
        /// <summary>
        /// Hoshitchi has only 01 to 03. Meganetchi further down has the same count.
        /// </summary>
        public static readonly LocalizationKey MemorableMomentHoshitchi01               = "MEMORABLEMOMENT.HOSHITCHI01";
        public static readonly LocalizationKey MemorableMomentHoshitchi02               = "MEMORABLEMOMENT.HOSHITCHI02";
        public static readonly LocalizationKey MemorableMomentHoshitchi03               = "MEMORABLEMOMENT.HOSHITCHI03";
        public static readonly LocalizationKey MemorableMomentKuchipatchi01             = "MEMORABLEMOMENT.KUCHIPATCHI01";
        public static readonly LocalizationKey MemorableMomentKuchipatchi02             = "MEMORABLEMOMENT.KUCHIPATCHI02";
        public static readonly LocalizationKey MemorableMomentKuchipatchi03             = "MEMORABLEMOMENT.KUCHIPATCHI03";
        public static readonly LocalizationKey MemorableMomentKuchipatchi04             = "MEMORABLEMOMENT.KUCHIPATCHI04";
        public static readonly LocalizationKey MemorableMomentKuchipatchi05             = "MEMORABLEMOMENT.KUCHIPATCHI05";
        public static readonly LocalizationKey MemorableMomentKuchipatchi06             = "MEMORABLEMOMENT.KUCHIPATCHI06";
        /// <summary>
        /// The index is always written with two digits, so the first key is KUROMAMETCHI01 and not
        /// KUROMAMETCHI1. Code that formats an integer into these keys needs zero padding.
        /// </summary>
        public static readonly LocalizationKey MemorableMomentKuromametchi01            = "MEMORABLEMOMENT.KUROMAMETCHI01";
        public static readonly LocalizationKey MemorableMomentKuromametchi02            = "MEMORABLEMOMENT.KUROMAMETCHI02";
        public static readonly LocalizationKey MemorableMomentKuromametchi03            = "MEMORABLEMOMENT.KUROMAMETCHI03";
        public static readonly LocalizationKey MemorableMomentKuromametchi04            = "MEMORABLEMOMENT.KUROMAMETCHI04";
        public static readonly LocalizationKey MemorableMomentKuromametchi05            = "MEMORABLEMOMENT.KUROMAMETCHI05";
        public static readonly LocalizationKey MemorableMomentKuromametchi06            = "MEMORABLEMOMENT.KUROMAMETCHI06";
        public static readonly LocalizationKey MemorableMomentLovelitchi01              = "MEMORABLEMOMENT.LOVELITCHI01";
        public static readonly LocalizationKey MemorableMomentLovelitchi02              = "MEMORABLEMOMENT.LOVELITCHI02";
        public static readonly LocalizationKey MemorableMomentLovelitchi03              = "MEMORABLEMOMENT.LOVELITCHI03";
        public static readonly LocalizationKey MemorableMomentLovelitchi04              = "MEMORABLEMOMENT.LOVELITCHI04";
        public static readonly LocalizationKey MemorableMomentLovelitchi05              = "MEMORABLEMOMENT.LOVELITCHI05";
        public static readonly LocalizationKey MemorableMomentLovelitchi06              = "MEMORABLEMOMENT.LOVELITCHI06";
        public static readonly LocalizationKey MemorableMomentMametchi01                = "MEMORABLEMOMENT.MAMETCHI01";
        public static readonly LocalizationKey MemorableMomentMametchi02                = "MEMORABLEMOMENT.MAMETCHI02";
        public static readonly LocalizationKey MemorableMomentMametchi03                = "MEMORABLEMOMENT.MAMETCHI03";
        public static readonly LocalizationKey MemorableMomentMametchi04                = "MEMORABLEMOMENT.MAMETCHI04";
        public static readonly LocalizationKey MemorableMomentMametchi05                = "MEMORABLEMOMENT.MAMETCHI05";
        public static readonly LocalizationKey MemorableMomentMametchi06                = "MEMORABLEMOMENT.MAMETCHI06";
        /// <summary>
        /// Meganetchi is one of the two characters with three numbered moments. The characters
        /// appear in alphabetical order through this run, from Chamametchi to Soyofuwatchi.
        /// </summary>
        public static readonly LocalizationKey MemorableMomentMeganetchi01              = "MEMORABLEMOMENT.MEGANETCHI01";
        public static readonly LocalizationKey MemorableMomentMeganetchi02              = "MEMORABLEMOMENT.MEGANETCHI02";
        public static readonly LocalizationKey MemorableMomentMeganetchi03              = "MEMORABLEMOMENT.MEGANETCHI03";
        public static readonly LocalizationKey MemorableMomentMemetchi01                = "MEMORABLEMOMENT.MEMETCHI01";
        public static readonly LocalizationKey MemorableMomentMemetchi02                = "MEMORABLEMOMENT.MEMETCHI02";
        public static readonly LocalizationKey MemorableMomentMemetchi03                = "MEMORABLEMOMENT.MEMETCHI03";
        public static readonly LocalizationKey MemorableMomentMemetchi04                = "MEMORABLEMOMENT.MEMETCHI04";
        public static readonly LocalizationKey MemorableMomentMemetchi05                = "MEMORABLEMOMENT.MEMETCHI05";
        public static readonly LocalizationKey MemorableMomentMemetchi06                = "MEMORABLEMOMENT.MEMETCHI06";
        /// <summary>
        /// Mokokotchi has five numbered moments. Nikatchi, on the following lines, has the same
        /// count.
        /// </summary>
        public static readonly LocalizationKey MemorableMomentMokokotchi01              = "MEMORABLEMOMENT.MOKOKOTCHI01";
        public static readonly LocalizationKey MemorableMomentMokokotchi02              = "MEMORABLEMOMENT.MOKOKOTCHI02";
        public static readonly LocalizationKey MemorableMomentMokokotchi03              = "MEMORABLEMOMENT.MOKOKOTCHI03";
        public static readonly LocalizationKey MemorableMomentMokokotchi04              = "MEMORABLEMOMENT.MOKOKOTCHI04";
        public static readonly LocalizationKey MemorableMomentMokokotchi05              = "MEMORABLEMOMENT.MOKOKOTCHI05";
        public static readonly LocalizationKey MemorableMomentNikatchi01                = "MEMORABLEMOMENT.NIKATCHI01";
        public static readonly LocalizationKey MemorableMomentNikatchi02                = "MEMORABLEMOMENT.NIKATCHI02";
        public static readonly LocalizationKey MemorableMomentNikatchi03                = "MEMORABLEMOMENT.NIKATCHI03";
        public static readonly LocalizationKey MemorableMomentNikatchi04                = "MEMORABLEMOMENT.NIKATCHI04";
        public static readonly LocalizationKey MemorableMomentNikatchi05                = "MEMORABLEMOMENT.NIKATCHI05";
        public static readonly LocalizationKey MemorableMomentSebiretchi01              = "MEMORABLEMOMENT.SEBIRETCHI01";
        public static readonly LocalizationKey MemorableMomentSebiretchi02              = "MEMORABLEMOMENT.SEBIRETCHI02";
        public static readonly LocalizationKey MemorableMomentSebiretchi03              = "MEMORABLEMOMENT.SEBIRETCHI03";
        public static readonly LocalizationKey MemorableMomentSebiretchi04              = "MEMORABLEMOMENT.SEBIRETCHI04";
        public static readonly LocalizationKey MemorableMomentSebiretchi05              = "MEMORABLEMOMENT.SEBIRETCHI05";
        public static readonly LocalizationKey MemorableMomentSebiretchi06              = "MEMORABLEMOMENT.SEBIRETCHI06";
        /// <summary>
        /// Soyofuwatchi's five keys close the numbered run. The next key starts the career moments,
        /// which carry an outfit word instead of a number.
        /// </summary>
        public static readonly LocalizationKey MemorableMomentSoyofuwatchi01            = "MEMORABLEMOMENT.SOYOFUWATCHI01";
        public static readonly LocalizationKey MemorableMomentSoyofuwatchi02            = "MEMORABLEMOMENT.SOYOFUWATCHI02";
        public static readonly LocalizationKey MemorableMomentSoyofuwatchi03            = "MEMORABLEMOMENT.SOYOFUWATCHI03";
        public static readonly LocalizationKey MemorableMomentSoyofuwatchi04            = "MEMORABLEMOMENT.SOYOFUWATCHI04";
        public static readonly LocalizationKey MemorableMomentSoyofuwatchi05            = "MEMORABLEMOMENT.SOYOFUWATCHI05";
        /// <summary>
        /// There are twenty-four career moment keys, and their order does not follow the costume
        /// list. Only the Sebiretchi keys contain the word CAREER, as in SEBIRETCHICAREERWITCH,
        /// while the others join character and outfit directly, as in MEMETCHISINGER.
        /// </summary>
        public static readonly LocalizationKey MemorableMomentSebiretchiCareerWitch     = "MEMORABLEMOMENT.SEBIRETCHICAREERWITCH";
        public static readonly LocalizationKey MemorableMomentSebiretchiCareerPilot     = "MEMORABLEMOMENT.SEBIRETCHICAREERPILOT";
        public static readonly LocalizationKey MemorableMomentSebiretchiCareerSailor    = "MEMORABLEMOMENT.SEBIRETCHICAREERSAILOR";
        public static readonly LocalizationKey MemorableMomentMemetchiSinger            = "MEMORABLEMOMENT.MEMETCHISINGER";
        public static readonly LocalizationKey MemorableMomentMemetchiGardener          = "MEMORABLEMOMENT.MEMETCHIGARDENER";
        public static readonly LocalizationKey MemorableMomentMemetchiFashionista       = "MEMORABLEMOMENT.MEMETCHIFASHIONISTA";
        /// <summary>
        /// Three keys per character from here on. The bathing suit and tiger outfits in the
        /// COSTUMEITEM list have no career moment key, which is why there are twenty-four here
        /// against twenty-seven outfits.
        /// </summary>
        public static readonly LocalizationKey MemorableMomentMametchiPirate            = "MEMORABLEMOMENT.MAMETCHIPIRATE";
        public static readonly LocalizationKey MemorableMomentMametchiDetective         = "MEMORABLEMOMENT.MAMETCHIDETECTIVE";
        public static readonly LocalizationKey MemorableMomentMametchiSuperhero         = "MEMORABLEMOMENT.MAMETCHISUPERHERO";
        public static readonly LocalizationKey MemorableMomentLovelitchiSkater          = "MEMORABLEMOMENT.LOVELITCHISKATER";
        public static readonly LocalizationKey MemorableMomentLovelitchiReporter        = "MEMORABLEMOMENT.LOVELITCHIREPORTER";
        public static readonly LocalizationKey MemorableMomentLovelitchiPrincess        = "MEMORABLEMOMENT.LOVELITCHIPRINCESS";
        public static readonly LocalizationKey MemorableMomentKuromametchiDJ            = "MEMORABLEMOMENT.KUROMAMETCHIDJ";
        public static readonly LocalizationKey MemorableMomentKuromametchiSporty        = "MEMORABLEMOMENT.KUROMAMETCHISPORTY";
        public static readonly LocalizationKey MemorableMomentKuromametchiPunk          = "MEMORABLEMOMENT.KUROMAMETCHIPUNK";
        public static readonly LocalizationKey MemorableMomentKuchipatchiAstronaut      = "MEMORABLEMOMENT.KUCHIPATCHIASTRONAUT";
        public static readonly LocalizationKey MemorableMomentKuchipatchiGentleman      = "MEMORABLEMOMENT.KUCHIPATCHIGENTLEMAN";
        public static readonly LocalizationKey MemorableMomentKuchipatchiHippy          = "MEMORABLEMOMENT.KUCHIPATCHIHIPPY";
        /// <summary>
        /// HULA here pairs with the HAWAII outfit in COSTUMEITEM. Deriving this key from the
        /// costume key by swapping prefixes would yield GOZARUTCHIHAWAII, which is not declared
        /// under MEMORABLEMOMENT.
        /// </summary>
        public static readonly LocalizationKey MemorableMomentGozarutchiHula            = "MEMORABLEMOMENT.GOZARUTCHIHULA";
        public static readonly LocalizationKey MemorableMomentGozarutchiKnight          = "MEMORABLEMOMENT.GOZARUTCHIKNIGHT";
        public static readonly LocalizationKey MemorableMomentGozarutchiChef            = "MEMORABLEMOMENT.GOZARUTCHICHEF";
        public static readonly LocalizationKey MemorableMomentChamametchiBunny          = "MEMORABLEMOMENT.CHAMAMETCHIBUNNY";
        public static readonly LocalizationKey MemorableMomentChamametchiFighter        = "MEMORABLEMOMENT.CHAMAMETCHIFIGHTER";
        public static readonly LocalizationKey MemorableMomentChamametchiExplorer       = "MEMORABLEMOMENT.CHAMAMETCHIEXPLORER";
        /// <summary>
        /// TOWNITEM keys run to TEMPSTOREDEFAULT. Some have one-word names, such as CAR, UFO and
        /// BOAT, and others join two words without a separator, such as FOOTBALLFIELD and
        /// BASKETBALLCOURT.
        /// </summary>
        public static readonly LocalizationKey TownItemEasel                            = "TOWNITEM.EASEL";
        public static readonly LocalizationKey TownItemGarden                           = "TOWNITEM.GARDEN";
        public static readonly LocalizationKey TownItemCar                              = "TOWNITEM.CAR";
        public static readonly LocalizationKey TownItemUfo                              = "TOWNITEM.UFO";
        public static readonly LocalizationKey TownItemFootballfield                    = "TOWNITEM.FOOTBALLFIELD";
        public static readonly LocalizationKey TownItemBasketballcourt                  = "TOWNITEM.BASKETBALLCOURT";
        public static readonly LocalizationKey TownItemKiosk                            = "TOWNITEM.KIOSK";
        public static readonly LocalizationKey TownItemInflatableToys                   = "TOWNITEM.INFLATABLETOYS";
        public static readonly LocalizationKey TownItemBoat                             = "TOWNITEM.BOAT";
        public static readonly LocalizationKey TownItemDrone                            = "TOWNITEM.DRONE";
        public static readonly LocalizationKey TownItemPlayground                       = "TOWNITEM.PLAYGROUND";
        public static readonly LocalizationKey TownItemTrainingcourse                   = "TOWNITEM.TRAININGCOURSE";
        public static readonly LocalizationKey TownItemHottub                           = "TOWNITEM.HOTTUB";
        public static readonly LocalizationKey TownItemTrampoline                       = "TOWNITEM.TRAMPOLINE";
        public static readonly LocalizationKey TownItemPicnic                           = "TOWNITEM.PICNIC";
        public static readonly LocalizationKey TownItemCinema                           = "TOWNITEM.CINEMA";
        /// <summary>
        /// The field names in this group keep the mixed case of the words, as in
        /// TownItemTEMPhomedefault, while the literals are fully upper case. Only the literal
        /// reaches callers, so the field spelling has no effect at run time.
        /// </summary>
        public static readonly LocalizationKey TownItemTEMPhomedefault                  = "TOWNITEM.TEMPHOMEDEFAULT";
        public static readonly LocalizationKey TownItemTEMPFashiondefault               = "TOWNITEM.TEMPFASHIONDEFAULT";
        public static readonly LocalizationKey TownItemTEMParcadedefault                = "TOWNITEM.TEMPARCADEDEFAULT";
        /// <summary>
        /// FOUNTAIN and SCAFFOLD sit between the two groups of TEMP keys, so the TEMP names are not
        /// contiguous in the list.
        /// </summary>
        public static readonly LocalizationKey TownItemFountain                         = "TOWNITEM.FOUNTAIN";
        public static readonly LocalizationKey TownItemScaffold                         = "TOWNITEM.SCAFFOLD";
        public static readonly LocalizationKey TownItemTEMPparktopdefault               = "TOWNITEM.TEMPPARKTOPDEFAULT";
        public static readonly LocalizationKey TownItemTEMPparkbottomdefault            = "TOWNITEM.TEMPPARKBOTTOMDEFAULT";
        public static readonly LocalizationKey TownItemTEMPstoredefault                 = "TOWNITEM.TEMPSTOREDEFAULT";
        /// <summary>
        /// The first SCORESCREEN run has six keys. DAILYCHALLENGE and TAPTOCOLLECT are declared
        /// much further down under the same prefix.
        /// </summary>
        public static readonly LocalizationKey ScoreScreenCoinDoubleActive              = "SCORESCREEN.COINDOUBLEACTIVE";
        public static readonly LocalizationKey ScoreScreenCoinDoubleOffer               = "SCORESCREEN.COINDOUBLEOFFER";
        /// <summary>
        /// LOGINFACEBOOK and LEADERBOARDBUTTON are plain keys like the rest. Nothing in this class
        /// depends on any login or leaderboard state.
        /// </summary>
        public static readonly LocalizationKey ScoreScreenLoginFacebook                 = "SCORESCREEN.LOGINFACEBOOK";
        public static readonly LocalizationKey ScoreScreenLeaderboardButton             = "SCORESCREEN.LEADERBOARDBUTTON";
        public static readonly LocalizationKey ScoreScreenScore                         = "SCORESCREEN.SCORE";
        public static readonly LocalizationKey ScoreScreenHighscore                     = "SCORESCREEN.HIGHSCORE";
        /// <summary>
        /// MINIGAMEREQUIREMENT names carry a marker as they stand: seven MT keys, six PT keys and
        /// three PJ keys. Five of the MT keys differ only in the colour word inside MTMATCHxxxGEMS,
        /// namely YELLOW, BLUE, GREEN, PURPLE and ORANGE.
        /// </summary>
        public static readonly LocalizationKey MinigameRequirementMTLineClear           = "MINIGAMEREQUIREMENT.MTLINECLEAR";
        public static readonly LocalizationKey MinigameRequirementMTLevelsReached       = "MINIGAMEREQUIREMENT.MTLEVELSREACHED";
        public static readonly LocalizationKey MinigameRequirementMTMatchYellowGems     = "MINIGAMEREQUIREMENT.MTMATCHYELLOWGEMS";
        public static readonly LocalizationKey MinigameRequirementMTMatchBlueGems       = "MINIGAMEREQUIREMENT.MTMATCHBLUEGEMS";
        public static readonly LocalizationKey MinigameRequirementMTMatchGreenGems      = "MINIGAMEREQUIREMENT.MTMATCHGREENGEMS";
        public static readonly LocalizationKey MinigameRequirementMTMatchPurpleGems     = "MINIGAMEREQUIREMENT.MTMATCHPURPLEGEMS";
        public static readonly LocalizationKey MinigameRequirementMTMatchOrangeGems     = "MINIGAMEREQUIREMENT.MTMATCHORANGEGEMS";
        /// <summary>
        /// The four PT column keys spell the number as a word, ONE to FOUR, rather than as a digit.
        /// That differs from the two-digit numbers used for the memorable moments.
        /// </summary>
        public static readonly LocalizationKey MinigameRequirementPTTapTilesColumnOne   = "MINIGAMEREQUIREMENT.PTTAPTILESCOLUMNONE";
        public static readonly LocalizationKey MinigameRequirementPTTapTilesColumnTwo   = "MINIGAMEREQUIREMENT.PTTAPTILESCOLUMNTWO";
        public static readonly LocalizationKey MinigameRequirementPTTapTilesColumnThree = "MINIGAMEREQUIREMENT.PTTAPTILESCOLUMNTHREE";
        public static readonly LocalizationKey MinigameRequirementPTTapTilesColumnFour  = "MINIGAMEREQUIREMENT.PTTAPTILESCOLUMNFOUR";
        /// <summary>
        /// PTEARNSCORE and PTEARNCOINS follow the column keys and close the PT group.
        /// </summary>
        public static readonly LocalizationKey MinigameRequirementPTEarnScore           = "MINIGAMEREQUIREMENT.PTEARNSCORE";
        public static readonly LocalizationKey MinigameRequirementPTEarnCoins           = "MINIGAMEREQUIREMENT.PTEARNCOINS";
        /// <summary>
        /// Three PJ keys close the MINIGAMEREQUIREMENT prefix. No other field uses it.
        /// </summary>
        public static readonly LocalizationKey MinigameRequirementPJCollectStars        = "MINIGAMEREQUIREMENT.PJCOLLECTSTARS";
        public static readonly LocalizationKey MinigameRequirementPJBlackHoleSunJumps   = "MINIGAMEREQUIREMENT.PJBLACKHOLESUNJUMPS";
        public static readonly LocalizationKey MinigameRequirementPJDoJumps             = "MINIGAMEREQUIREMENT.PJDOJUMPS";
        /// <summary>
        /// The nine CAREERPROGRESS keys run to RESETPROGRESS. COMPLETED and COMPLETEDSEND are
        /// separate strings, and so are SEND and COMPLETEDSEND.
        /// </summary>
        public static readonly LocalizationKey CareerProgressTitle                      = "CAREERPROGRESS.TITLE";
        public static readonly LocalizationKey CareerProgressLockedTitle                = "CAREERPROGRESS.LOCKEDTITLE";
        public static readonly LocalizationKey CareerProgressUnlockProgress             = "CAREERPROGRESS.UNLOCKPROGRESS";
        public static readonly LocalizationKey CareerProgressStudy                      = "CAREERPROGRESS.STUDY";
        public static readonly LocalizationKey CareerProgressSend                       = "CAREERPROGRESS.SEND";
        public static readonly LocalizationKey CareerProgressCompleted                  = "CAREERPROGRESS.COMPLETED";
        public static readonly LocalizationKey CareerProgressCompletedSend              = "CAREERPROGRESS.COMPLETEDSEND";
        public static readonly LocalizationKey CareerProgressNewStudy                   = "CAREERPROGRESS.NEWSTUDY";
        public static readonly LocalizationKey CareerProgressResetProgress              = "CAREERPROGRESS.RESETPROGRESS";
        /// <summary>
        /// The field name capitalises WaitFortap differently from the key words. The literal
        /// WAITFORTAPWINDOW.WAITFORTAP is what callers receive.
        /// </summary>
        public static readonly LocalizationKey WaitFortapWindowWaitForTap               = "WAITFORTAPWINDOW.WAITFORTAP";
        /// <summary>
        /// This is the second LEVELUP run. LEVELUP.LEVELUP repeats the section word as the name
        /// part. The next field is spelled LevelUPUnlockedItem, with a capital P, and that spelling
        /// must be used when referring to it in C#.
        /// </summary>
        public static readonly LocalizationKey LevelUpLevelUp                           = "LEVELUP.LEVELUP";
        public static readonly LocalizationKey LevelUPUnlockedItem                      = "LEVELUP.UNLOCKEDITEM";
        /// <summary>
        /// EVOLVEWINDOW is its own prefix, separate from EVOLUTION. Its TAPTOSKIP key differs from
        /// EVOLUTION.TAPTOEVOLVE.
        /// </summary>
        public static readonly LocalizationKey EvolveWindowGrowingInto                  = "EVOLVEWINDOW.GROWINGINTO";
        public static readonly LocalizationKey EvolveWindowTapToSkip                    = "EVOLVEWINDOW.TAPTOSKIP";
        /// <summary>
        /// ARCADEWINDOW holds only NOENERGY. The energy dialog keys are under ARCADE, with names
        /// starting REFILLENERGY.
        /// </summary>
        public static readonly LocalizationKey ArcadeWindowNoEnergy                     = "ARCADEWINDOW.NOENERGY";
        /// <summary>
        /// ARSETUPWINDOW has two keys. The next field uses the shorter AR prefix, so
        /// AR.PLAYHIDEANDSEEK is not part of this section.
        /// </summary>
        public static readonly LocalizationKey ARSetupWindowSetupPlane                  = "ARSETUPWINDOW.SETUPPLANE";
        public static readonly LocalizationKey ARSetupWindowStart                       = "ARSETUPWINDOW.START";
        public static readonly LocalizationKey ARPlayHideAndSeek                        = "AR.PLAYHIDEANDSEEK";
        /// <summary>
        /// This SCORESCREEN key is declared apart from the earlier run. TAPTOCOLLECT under the same
        /// prefix follows three lines later.
        /// </summary>
        public static readonly LocalizationKey ScoreScreenDailyChallenge                = "SCORESCREEN.DAILYCHALLENGE";
        /// <summary>
        /// TREE and TREEPOPUP are two prefixes with one key each. EVOLUTIONTREE, two lines on, is a
        /// third and unrelated prefix.
        /// </summary>
        public static readonly LocalizationKey TreeMessage                              = "TREE.MESSAGE";
        public static readonly LocalizationKey TreePopupButtonText                      = "TREEPOPUP.BUTTONTEXT";
        public static readonly LocalizationKey ScoreScreenTapToCollect                  = "SCORESCREEN.TAPTOCOLLECT";
        /// <summary>
        /// EVOLUTIONTREE holds two keys. PLACEITEMTOGETMOMENT is one of the longest name parts and
        /// is joined without separators like the rest.
        /// </summary>
        public static readonly LocalizationKey EvolutionTreeReward                      = "EVOLUTIONTREE.REWARD";
        public static readonly LocalizationKey EvolutionTreePlaceItemToGetMoment        = "EVOLUTIONTREE.PLACEITEMTOGETMOMENT";
        /// <summary>
        /// FASHIONSTORE has TITLE and USE. The clothing shop keys that follow a few groups later
        /// use CLOTHINGSHOP.
        /// </summary>
        public static readonly LocalizationKey FashionStoreTitle                        = "FASHIONSTORE.TITLE";
        public static readonly LocalizationKey FashionStoreUse                          = "FASHIONSTORE.USE";
        /// <summary>
        /// The seven ADS keys include WATCHVIDEO and WATCHVIDEOSHORT as separate entries.
        /// STORE.WATCHAD further down is another distinct key.
        /// </summary>
        public static readonly LocalizationKey AdsAdRewardsTitle                        = "ADS.ADREWARDSTITLE";
        public static readonly LocalizationKey AdsWatchVideo                            = "ADS.WATCHVIDEO";
        public static readonly LocalizationKey AdsErrorShowingAd                        = "ADS.ERRORSHOWINGAD";
        public static readonly LocalizationKey AdsNoConnectionError                     = "ADS.NOCONNECTIONERROR";
        public static readonly LocalizationKey AdsReward                                = "ADS.REWARD";
        public static readonly LocalizationKey AdsContinueGame                          = "ADS.CONTINUEGAME";
        public static readonly LocalizationKey AdsWatchVideoShort                       = "ADS.WATCHVIDEOSHORT";
        /// <summary>
        /// STORE is the largest commerce prefix and runs to BESTVALUE. COINDOUBLER and DOUBLECOINS
        /// are different strings, and so are ERRORMESSAGE and NOCONNECTIONERROR.
        /// </summary>
        public static readonly LocalizationKey StoreDiamondsTitle                       = "STORE.DIAMONDSTITLE";
        public static readonly LocalizationKey StoreCoinDoubler                         = "STORE.COINDOUBLER";
        public static readonly LocalizationKey StorePriceNotAvailable                   = "STORE.PRICENOTAVAILABLE";
        public static readonly LocalizationKey StoreDoubleCoins                         = "STORE.DOUBLECOINS";
        public static readonly LocalizationKey StoreInTheArcade                         = "STORE.INTHEARCADE";
        public static readonly LocalizationKey StoreLastsForever                        = "STORE.LASTSFOREVER";
        public static readonly LocalizationKey StoreFreeCoins                           = "STORE.FREECOINS";
        public static readonly LocalizationKey StoreWatchAd                             = "STORE.WATCHAD";
        public static readonly LocalizationKey StoreBought                              = "STORE.BOUGHT";
        public static readonly LocalizationKey StoreDescriptionCoins                    = "STORE.DESCRIPTIONCOINS";
        public static readonly LocalizationKey StoreDescriptionDiamonds                 = "STORE.DESCRIPTIONDIAMONDS";
        public static readonly LocalizationKey StoreErrorMessage                        = "STORE.ERRORMESSAGE";
        public static readonly LocalizationKey StoreNoConnectionError                   = "STORE.NOCONNECTIONERROR";
        /// <summary>
        /// The two NOTINITIALIZED keys differ only in the platform suffix, ANDROID or IOS. Choosing
        /// between them is left to the caller.
        /// </summary>
        public static readonly LocalizationKey StoreNotInitializedAndroid               = "STORE.NOTINITIALIZEDANDROID";
        public static readonly LocalizationKey StoreNotInitializedIOS                   = "STORE.NOTINITIALIZEDIOS";
        /// <summary>
        /// PURCHASING, OWNED, BESTSELLING and BESTVALUE close the STORE prefix. No later field uses
        /// it.
        /// </summary>
        public static readonly LocalizationKey StorePurchasing                          = "STORE.PURCHASING";
        public static readonly LocalizationKey StoreOwned                               = "STORE.OWNED";
        public static readonly LocalizationKey StoreBestSelling                         = "STORE.BESTSELLING";
        public static readonly LocalizationKey StoreBestValue                           = "STORE.BESTVALUE";
        /// <summary>
        /// TAMAGOTCHISELECTION has four keys. The two DESCRIPTION keys name the clothing shop and
        /// the photo album in their name parts only.
        /// </summary>
        public static readonly LocalizationKey TamagotchiSelectionTitle                 = "TAMAGOTCHISELECTION.TITLE";
        public static readonly LocalizationKey TamagotchiSelectionSelect                = "TAMAGOTCHISELECTION.SELECT";
        public static readonly LocalizationKey TamagotchiSelectionClothingShopDescription = "TAMAGOTCHISELECTION.CLOTHINGSHOPDESCRIPTION";
        public static readonly LocalizationKey TamagotchiSelectionPhotoAlbumDescription = "TAMAGOTCHISELECTION.PHOTOALBUMDESCRIPTION";
        /// <summary>
        /// CLOTHINGSHOP keeps the same three-key shape of a pick prompt plus an unlock title and
        /// message pair. TOWNITEMSHOP repeats it a few lines later.
        /// </summary>
        public static readonly LocalizationKey ClothingShopPickAnOutfit                 = "CLOTHINGSHOP.PICKANOUTFIT";
        public static readonly LocalizationKey ClothingShopUnlockTitle                  = "CLOTHINGSHOP.UNLOCKTITLE";
        public static readonly LocalizationKey ClothingShopUnlockMessage                = "CLOTHINGSHOP.UNLOCKMESSAGE";
        /// <summary>
        /// These keys use the plural MEMORABLEMOMENTS prefix, unlike the singular MEMORABLEMOMENT
        /// keys above. A lookup under one prefix will not return the other. WITCHONE is the only
        /// name part in this group that names an outfit.
        /// </summary>
        public static readonly LocalizationKey MemorableMomentsShare                    = "MEMORABLEMOMENTS.SHARE";
        public static readonly LocalizationKey MemorableMomentsContinue                 = "MEMORABLEMOMENTS.CONTINUE";
        public static readonly LocalizationKey MemorableMomentsRetry                    = "MEMORABLEMOMENTS.RETRY";
        /// <summary>
        /// DUPLICATE, OLD and NEW are stored as separate keys. MEMORABLEMOMENTS.NEW is a different
        /// string from EVOLUTION.NEW.
        /// </summary>
        public static readonly LocalizationKey MemorableMomentsDuplicate                = "MEMORABLEMOMENTS.DUPLICATE";
        public static readonly LocalizationKey MemorableMomentsOld                      = "MEMORABLEMOMENTS.OLD";
        public static readonly LocalizationKey MemorableMomentsNew                      = "MEMORABLEMOMENTS.NEW";
        public static readonly LocalizationKey MemorableMomentsWitchOne                 = "MEMORABLEMOMENTS.WITCHONE";
        /// <summary>
        /// TOWNITEMSHOP.PICKANITEM shares its name part with ROOMITEMSHOP.PICKANITEM, but the
        /// prefixes make them two distinct keys.
        /// </summary>
        public static readonly LocalizationKey TownItemShopPickAnItem                   = "TOWNITEMSHOP.PICKANITEM";
        public static readonly LocalizationKey TownItemShopUnlockTitle                  = "TOWNITEMSHOP.UNLOCKTITLE";
        public static readonly LocalizationKey TownItemShopUnlockMessage                = "TOWNITEMSHOP.UNLOCKMESSAGE";
        /// <summary>
        /// The MINIGAMECONTINUEPOPUP and MINIGAMEQUITPOPUP prefixes both start with MINIGAME but
        /// are separate from the MINIGAME prefix of the game names.
        /// </summary>
        public static readonly LocalizationKey MinigameContinuePopupContinue            = "MINIGAMECONTINUEPOPUP.CONTINUE";
        public static readonly LocalizationKey MinigameContinuePopupMessage             = "MINIGAMECONTINUEPOPUP.MESSAGE";
        /// <summary>
        /// FREEGIFT holds a title and a message. GIFT.TITLE at the end of the class and
        /// NOTIFICATIONS.GIFTS are separate prefixes.
        /// </summary>
        public static readonly LocalizationKey FreeGiftTitle                            = "FREEGIFT.TITLE";
        public static readonly LocalizationKey FreeGiftMessage                          = "FREEGIFT.MESSAGE";
        /// <summary>
        /// ONBOARDING keys run from here to CAREERCOMPLETEOBJECTIVES and return later for the
        /// minigame steps. The five TERMSOFSERVICE keys share that stem at the start of their name
        /// parts.
        /// </summary>
        public static readonly LocalizationKey OnboardingTermsOfServiceTitle            = "ONBOARDING.TERMSOFSERVICETITLE";
        public static readonly LocalizationKey OnboardingTermsOfServiceMessage          = "ONBOARDING.TERMSOFSERVICEMESSAGE";
        public static readonly LocalizationKey OnboardingTermsOfServicePrivacyPolicy    = "ONBOARDING.TERMSOFSERVICEPRIVACYPOLICY";
        public static readonly LocalizationKey OnboardingTermsOfServiceEula             = "ONBOARDING.TERMSOFSERVICEEULA";
        public static readonly LocalizationKey OnboardingTermsOfServiceAcceptContinue   = "ONBOARDING.TERMSOFSERVICEACCEPTCONTINUE";
        /// <summary>
        /// Each onboarding name part starts with a step word, such as BUYFOOD, PETTING, EATING,
        /// CLEANUPPOO, BATHING, SLEEPING or GOOUTSIDE, followed by the line's own words. Two fields
        /// name the same step differently: WelcomeToTamatownTitle and CleanUpPoo.
        /// </summary>
        public static readonly LocalizationKey OnboardingAskGenderTitle                 = "ONBOARDING.ASKGENDERTITLE";
        public static readonly LocalizationKey OnboardingBuyFoodLikeApples              = "ONBOARDING.BUYFOODLIKEAPPLES";
        public static readonly LocalizationKey OnboardingBuyFoodDoneShopping            = "ONBOARDING.BUYFOODDONESHOPPING";
        public static readonly LocalizationKey OnboardingBuyFoodNoMoreFood              = "ONBOARDING.BUYFOODNOMOREFOOD";
        public static readonly LocalizationKey OnboardingBuyFoodLetsBuyMore             = "ONBOARDING.BUYFOODLETSBUYMORE";
        public static readonly LocalizationKey OnboardingPettingPetMe                   = "ONBOARDING.PETTINGPETME";
        public static readonly LocalizationKey OnboardingPettingImHungry                = "ONBOARDING.PETTINGIMHUNGRY";
        public static readonly LocalizationKey OnboardingWelcomeToTamatownTitle         = "ONBOARDING.WELCOMETOTAMATOWNTITLE";
        public static readonly LocalizationKey OnboardingEatingNeedToPoop               = "ONBOARDING.EATINGNEEDTOPOOP";
        public static readonly LocalizationKey OnboardingCleanUpPoo                     = "ONBOARDING.CLEANUPPOO";
        /// <summary>
        /// CLEANUPPOOSTILLNEEDTOGO extends CLEANUPPOO, so a prefix match on CLEANUPPOO inside the
        /// name part would match both keys.
        /// </summary>
        public static readonly LocalizationKey OnboardingCleanUpPooStillNeedToGo        = "ONBOARDING.CLEANUPPOOSTILLNEEDTOGO";
        public static readonly LocalizationKey OnboardingBathingLetTakeBath             = "ONBOARDING.BATHINGLETTAKEBATH";
        /// <summary>
        /// The five SLEEPING onboarding keys are contiguous. SLEEPINGNOTIFICATIONSREQUEST is
        /// separate from the NOTIFICATIONS prefix and from SETTINGS.NOTIFICATIONS.
        /// </summary>
        public static readonly LocalizationKey OnboardingSleepingAllClean               = "ONBOARDING.SLEEPINGALLCLEAN";
        public static readonly LocalizationKey OnboardingSleepingNeedToSleep            = "ONBOARDING.SLEEPINGNEEDTOSLEEP";
        public static readonly LocalizationKey OnboardingSleepingTurnOffLight           = "ONBOARDING.SLEEPINGTURNOFFLIGHT";
        public static readonly LocalizationKey OnboardingSleepingNotificationsRequest   = "ONBOARDING.SLEEPINGNOTIFICATIONSREQUEST";
        public static readonly LocalizationKey OnboardingSleepingSpeedUpTime            = "ONBOARDING.SLEEPINGSPEEDUPTIME";
        /// <summary>
        /// The GOOUTSIDE pair is followed by three BUYTOWNITEM keys, TAKEPICTURE, two
        /// PHOTOCOLLECTION keys and GOBACKHOMENEWARRIVAL.
        /// </summary>
        public static readonly LocalizationKey OnboardingGoOutsideFeelGreat             = "ONBOARDING.GOOUTSIDEFEELGREAT";
        public static readonly LocalizationKey OnboardingGoOutsideLetGo                 = "ONBOARDING.GOOUTSIDELETGO";
        public static readonly LocalizationKey OnboardingBuyTownItemLetMeShowYou        = "ONBOARDING.BUYTOWNITEMLETMESHOWYOU";
        /// <summary>
        /// The two long field names here break the column alignment used elsewhere. Alignment is
        /// whitespace only and has no effect on the values.
        /// </summary>
        public static readonly LocalizationKey OnboardingBuyTownItemPutSomethingInTheField = "ONBOARDING.BUYTOWNITEMPUTSOMETHINGINTHEFIELD";
        public static readonly LocalizationKey OnboardingBuyTownItemBuyFootballField    = "ONBOARDING.BUYTOWNITEMBUYFOOTBALLFIELD";
        public static readonly LocalizationKey OnboardingTakePicture                    = "ONBOARDING.TAKEPICTURE";
        public static readonly LocalizationKey OnboardingPhotoCollectionCollectAll      = "ONBOARDING.PHOTOCOLLECTIONCOLLECTALL";
        public static readonly LocalizationKey OnboardingPhotoCollectionGoBack          = "ONBOARDING.PHOTOCOLLECTIONGOBACK";
        public static readonly LocalizationKey OnboardingGoBackHomeNewArrival           = "ONBOARDING.GOBACKHOMENEWARRIVAL";
        /// <summary>
        /// The five EGGOPENING onboarding keys are contiguous and separate from
        /// EGGOPENING.TAPTHEEGG near the top.
        /// </summary>
        public static readonly LocalizationKey OnboardingEggOpeningOpenIt               = "ONBOARDING.EGGOPENINGOPENIT";
        public static readonly LocalizationKey OnboardingEggOpeningTakeCare             = "ONBOARDING.EGGOPENINGTAKECARE";
        public static readonly LocalizationKey OnboardingEggOpeningOffToTamatown        = "ONBOARDING.EGGOPENINGOFFTOTAMATOWN";
        public static readonly LocalizationKey OnboardingEggOpeningBringSomeFriends     = "ONBOARDING.EGGOPENINGBRINGSOMEFRIENDS";
        public static readonly LocalizationKey OnboardingEggOpeningGoodLuck             = "ONBOARDING.EGGOPENINGGOODLUCK";
        /// <summary>
        /// ONBOARDING.EVOLUTION is the only onboarding key whose name part is a single word.
        /// </summary>
        public static readonly LocalizationKey OnboardingEvolution                      = "ONBOARDING.EVOLUTION";
        /// <summary>
        /// The ARCADE onboarding pair and the three CAREER onboarding keys close the first
        /// ONBOARDING run. The minigame onboarding keys resume after the biographies.
        /// </summary>
        public static readonly LocalizationKey OnboardingArcadePlayToEarn               = "ONBOARDING.ARCADEPLAYTOEARN";
        public static readonly LocalizationKey OnboardingArcadePlayCostsEnergy          = "ONBOARDING.ARCADEPLAYCOSTSENERGY";
        public static readonly LocalizationKey OnboardingCareerTamagotchiHaveCareers    = "ONBOARDING.CAREERTAMAGOTCHIHAVECAREERS";
        public static readonly LocalizationKey OnboardingCareerThisTamagotchiWantsToBeThat = "ONBOARDING.CAREERTHISTAMAGOTCHIWANTSTOBETHAT";
        public static readonly LocalizationKey OnboardingCareerCompleteObjectives       = "ONBOARDING.CAREERCOMPLETEOBJECTIVES";
        /// <summary>
        /// MANUALITEMUNLOCK holds a default title and message pair plus CANNOTWAIT.
        /// </summary>
        public static readonly LocalizationKey ManualItemUnlockDefaultTitle             = "MANUALITEMUNLOCK.DEFAULTTITLE";
        public static readonly LocalizationKey ManualItemUnlockDefaultMessage           = "MANUALITEMUNLOCK.DEFAULTMESSAGE";
        public static readonly LocalizationKey ManualItemUnlockCannotWait               = "MANUALITEMUNLOCK.CANNOTWAIT";
        /// <summary>
        /// SETTINGS keys run to FACEBOOKLOGOUT. The first is spelled TITTLE in both the field name
        /// and the literal, so the value must be written exactly that way wherever it is matched.
        /// </summary>
        public static readonly LocalizationKey SettingsTittle                           = "SETTINGS.TITTLE";
        public static readonly LocalizationKey SettingsLanguage                         = "SETTINGS.LANGUAGE";
        public static readonly LocalizationKey SettingsCredits                          = "SETTINGS.CREDITS";
        public static readonly LocalizationKey SettingsTermsOfService                   = "SETTINGS.TERMSOFSERVICE";
        public static readonly LocalizationKey SettingsPrivacy                          = "SETTINGS.PRIVACY";
        public static readonly LocalizationKey SettingsRateUs                           = "SETTINGS.RATEUS";
        public static readonly LocalizationKey SettingsNotifications                    = "SETTINGS.NOTIFICATIONS";
        /// <summary>
        /// SOUNDFX, MUSIC and VOICE are parallel keys of one word each. The following keys use
        /// longer joined phrases.
        /// </summary>
        public static readonly LocalizationKey SettingsSoundFX                          = "SETTINGS.SOUNDFX";
        public static readonly LocalizationKey SettingsMusic                            = "SETTINGS.MUSIC";
        public static readonly LocalizationKey SettingsVoice                            = "SETTINGS.VOICE";
        public static readonly LocalizationKey SettingsOptOutOfAnalytics                = "SETTINGS.OPTOUTOFANALYTICS";
        public static readonly LocalizationKey SettingsDisableInterestBasedAds          = "SETTINGS.DISABLEINTERESTBASEDADS";
        public static readonly LocalizationKey SettingsRestorePurchases                 = "SETTINGS.RESTOREPURCHASES";
        /// <summary>
        /// RESTOREDXPURCHASES contains X as part of its name, as it stands. Whatever fills that
        /// place in the text is not handled here.
        /// </summary>
        public static readonly LocalizationKey SettingsRestoredXPurchases               = "SETTINGS.RESTOREDXPURCHASES";
        public static readonly LocalizationKey SettingsFacebookLogout                   = "SETTINGS.FACEBOOKLOGOUT";
        /// <summary>
        /// CREDITS holds one key, separate from SETTINGS.CREDITS on the settings list above.
        /// </summary>
        public static readonly LocalizationKey CreditsCoProduction                      = "CREDITS.COPRODUCTION";
        /// <summary>
        /// CONVERTCOINS holds a title and message pair.
        /// </summary>
        public static readonly LocalizationKey ConvertCoinsTitle                        = "CONVERTCOINS.TITLE";
        public static readonly LocalizationKey ConvertCoinsMessage                      = "CONVERTCOINS.MESSAGE";
        /// <summary>
        /// There are sixteen BIOGRAPHY keys: fifteen character names and EGG. Futabatchi has a
        /// biography key but no numbered MEMORABLEMOMENT keys in this class.
        /// </summary>
        public static readonly LocalizationKey BiographyFutabatchi                      = "BIOGRAPHY.FUTABATCHI";
        public static readonly LocalizationKey BiographyHoshitchi                       = "BIOGRAPHY.HOSHITCHI";
        public static readonly LocalizationKey BiographyMeganetchi                      = "BIOGRAPHY.MEGANETCHI";
        public static readonly LocalizationKey BiographyNikatchi                        = "BIOGRAPHY.NIKATCHI";
        public static readonly LocalizationKey BiographyHinatchi                        = "BIOGRAPHY.HINATCHI";
        public static readonly LocalizationKey BiographySoyofuwatchi                    = "BIOGRAPHY.SOYOFUWATCHI";
        public static readonly LocalizationKey BiographyMokokotchi                      = "BIOGRAPHY.MOKOKOTCHI";
        public static readonly LocalizationKey BiographyMametchi                        = "BIOGRAPHY.MAMETCHI";
        public static readonly LocalizationKey BiographyKuchipatchi                     = "BIOGRAPHY.KUCHIPATCHI";
        public static readonly LocalizationKey BiographyGozarutchi                      = "BIOGRAPHY.GOZARUTCHI";
        public static readonly LocalizationKey BiographyKuromametchi                    = "BIOGRAPHY.KUROMAMETCHI";
        public static readonly LocalizationKey BiographyLovelitchi                      = "BIOGRAPHY.LOVELITCHI";
        public static readonly LocalizationKey BiographyMemetchi                        = "BIOGRAPHY.MEMETCHI";
        public static readonly LocalizationKey BiographyChamametchi                     = "BIOGRAPHY.CHAMAMETCHI";
        public static readonly LocalizationKey BiographySebiretchi                      = "BIOGRAPHY.SEBIRETCHI";
        /// <summary>
        /// BIOGRAPHY.EGG is the only biography key whose name part is not a character name.
        /// </summary>
        public static readonly LocalizationKey BiographyEgg                             = "BIOGRAPHY.EGG";
        /// <summary>
        /// This is the second ONBOARDING run: four MATCHTHREE steps, one PLANETHOP step and one
        /// PIANOTILES step. The game names appear inside the name parts, not as prefixes.
        /// </summary>
        public static readonly LocalizationKey OnboardingMatchThreeReachTheTarget       = "ONBOARDING.MATCHTHREEREACHTHETARGET";
        public static readonly LocalizationKey OnboardingMatchThreeSwapBlocks           = "ONBOARDING.MATCHTHREESWAPBLOCKS";
        public static readonly LocalizationKey OnboardingMatchThreeCreateBigger         = "ONBOARDING.MATCHTHREECREATEBIGGER";
        public static readonly LocalizationKey OnboardingMatchThreeTapHelp              = "ONBOARDING.MATCHTHREETAPHELP";
        public static readonly LocalizationKey OnboardingPlanetHopTapToJump             = "ONBOARDING.PLANETHOPTAPTOJUMP";
        public static readonly LocalizationKey OnboardingPianoTilesTapNotes             = "ONBOARDING.PIANOTILESTAPNOTES";
        /// <summary>
        /// MINIGAMEQUITPOPUP holds a title and message pair in the same shape as the other popup
        /// pairs.
        /// </summary>
        public static readonly LocalizationKey MinigameQuitPopupTitle                   = "MINIGAMEQUITPOPUP.TITLE";
        public static readonly LocalizationKey MinigameQuitPopupMessage                 = "MINIGAMEQUITPOPUP.MESSAGE";
        /// <summary>
        /// BEDROOMCONFIRMPOPUP holds a title and message pair.
        /// </summary>
        public static readonly LocalizationKey BedroomConfirmPopupTitle                 = "BEDROOMCONFIRMPOPUP.TITLE";
        public static readonly LocalizationKey BedroomConfirmPopupMessage               = "BEDROOMCONFIRMPOPUP.MESSAGE";
        /// <summary>
        /// GIFT.TITLE is the last field and the only key under the GIFT prefix.
        /// </summary>
        public static readonly LocalizationKey GiftTitle                                = "GIFT.TITLE";
    }
}
