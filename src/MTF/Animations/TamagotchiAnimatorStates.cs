/*
 * Declares the Animator state names the Tamagotchi code refers to, each wrapped in a
 * TamagotchiAnimatorState. Field names are the state strings with underscores removed, so
 * "Adult_AR_Celebrate_1" becomes AdultARCelebrate1. Entries are sorted by field name, and a new
 * entry should go in its sorted place. Each string must match a state in the controller exactly,
 * including case. Several strings also name parameters in TamagotchiAnimatorParameters, which is
 * allowed because Unity keeps states and parameters apart.
 */
namespace Pelsara.MTF.Animations
{
    public static class TamagotchiAnimatorStates
    {
        #region Static

        /// <summary>
        /// The Adult_AR_ entries form the largest group.
        /// </summary>
        public static readonly TamagotchiAnimatorState AdultARCelebrate = new TamagotchiAnimatorState("Adult_AR_Celebrate");

        /// <summary>
        /// The numbered celebrate states are separate states from the unnumbered one. Code that
        /// picks among them must name each field; the class offers no collection to index into.
        /// </summary>
        public static readonly TamagotchiAnimatorState AdultARCelebrate1 = new TamagotchiAnimatorState("Adult_AR_Celebrate_1");

        public static readonly TamagotchiAnimatorState AdultARCelebrate2 = new TamagotchiAnimatorState("Adult_AR_Celebrate_2");

        public static readonly TamagotchiAnimatorState AdultARCelebrate3 = new TamagotchiAnimatorState("Adult_AR_Celebrate_3");

        public static readonly TamagotchiAnimatorState AdultARCheer = new TamagotchiAnimatorState("Adult_AR_Cheer");

        public static readonly TamagotchiAnimatorState AdultARCounting = new TamagotchiAnimatorState("Adult_AR_Counting");

        public static readonly TamagotchiAnimatorState AdultAREat = new TamagotchiAnimatorState("Adult_AR_Eat");

        public static readonly TamagotchiAnimatorState AdultARGreeting = new TamagotchiAnimatorState("Adult_AR_Greeting");

        public static readonly TamagotchiAnimatorState AdultARHideRun = new TamagotchiAnimatorState("Adult_AR_HideRun");

        public static readonly TamagotchiAnimatorState AdultARHideSeekCall = new TamagotchiAnimatorState("Adult_AR_HideSeekCall");

        public static readonly TamagotchiAnimatorState AdultARIdle = new TamagotchiAnimatorState("Adult_AR_Idle");

        public static readonly TamagotchiAnimatorState AdultARReactBad = new TamagotchiAnimatorState("Adult_AR_ReactBad");

        public static readonly TamagotchiAnimatorState AdultARReactGood = new TamagotchiAnimatorState("Adult_AR_ReactGood");

        public static readonly TamagotchiAnimatorState AdultARRejectFish = new TamagotchiAnimatorState("Adult_AR_RejectFish");

        public static readonly TamagotchiAnimatorState AdultARRun = new TamagotchiAnimatorState("Adult_AR_Run");

        public static readonly TamagotchiAnimatorState AdultARSadBored = new TamagotchiAnimatorState("Adult_AR_SadBored");

        public static readonly TamagotchiAnimatorState AdultARScramble = new TamagotchiAnimatorState("Adult_AR_Scramble");

        public static readonly TamagotchiAnimatorState AdultARSeekingIdle = new TamagotchiAnimatorState("Adult_AR_SeekingIdle");

        public static readonly TamagotchiAnimatorState AdultARShock = new TamagotchiAnimatorState("Adult_AR_Shock");

        public static readonly TamagotchiAnimatorState AdultARSorry = new TamagotchiAnimatorState("Adult_AR_Sorry");

        public static readonly TamagotchiAnimatorState AdultARTapOut = new TamagotchiAnimatorState("Adult_AR_TapOut");

        public static readonly TamagotchiAnimatorState AdultARTelegraphHungry = new TamagotchiAnimatorState("Adult_AR_TelegraphHungry");

        public static readonly TamagotchiAnimatorState AdultARThrowEnd = new TamagotchiAnimatorState("Adult_AR_ThrowEnd");

        public static readonly TamagotchiAnimatorState AdultARThrowLoop = new TamagotchiAnimatorState("Adult_AR_ThrowLoop");

        public static readonly TamagotchiAnimatorState AdultARTurnBack = new TamagotchiAnimatorState("Adult_AR_TurnBack");

        public static readonly TamagotchiAnimatorState AdultARTurnTo = new TamagotchiAnimatorState("Adult_AR_TurnTo");

        /// <summary>
        /// The _L and _R variants are distinct states, so code must choose one of the two fields.
        /// </summary>
        public static readonly TamagotchiAnimatorState AdultMMCelebrateNewL = new TamagotchiAnimatorState("Adult_MM_CelebrateNew_L");

        public static readonly TamagotchiAnimatorState AdultMMCelebrateNewR = new TamagotchiAnimatorState("Adult_MM_CelebrateNew_R");

        /// <summary>
        /// BabyFutabatchi_Default_IntroEgg is the only state here with the BabyFutabatchi prefix.
        /// </summary>
        public static readonly TamagotchiAnimatorState BabyFutabatchiDefaultIntroEgg = new TamagotchiAnimatorState("BabyFutabatchi_Default_IntroEgg");

        /// <summary>
        /// The Bathing_ states share their prefix with the int parameter Bathing_Sequence. Which
        /// value leads to which state is set in the controller, not in this class.
        /// </summary>
        public static readonly TamagotchiAnimatorState BathingEnding = new TamagotchiAnimatorState("Bathing_Ending");

        public static readonly TamagotchiAnimatorState BathingFinished = new TamagotchiAnimatorState("Bathing_Finished");

        public static readonly TamagotchiAnimatorState BathingIdle = new TamagotchiAnimatorState("Bathing_Idle");

        public static readonly TamagotchiAnimatorState BathingRinsing = new TamagotchiAnimatorState("Bathing_Rinsing");

        public static readonly TamagotchiAnimatorState BathingStandstill = new TamagotchiAnimatorState("Bathing_Standstill");

        public static readonly TamagotchiAnimatorState BathingStart = new TamagotchiAnimatorState("Bathing_Start");

        /// <summary>
        /// "Cheer", "CheerIdle" and "CheerShort" are also trigger names in
        /// TamagotchiAnimatorParameters. These fields refer to the states, not the triggers.
        /// </summary>
        public static readonly TamagotchiAnimatorState Cheer = new TamagotchiAnimatorState("Cheer");

        public static readonly TamagotchiAnimatorState CheerIdle = new TamagotchiAnimatorState("CheerIdle");

        public static readonly TamagotchiAnimatorState CheerShort = new TamagotchiAnimatorState("CheerShort");

        /// <summary>
        /// The states carry _A and _B suffixes, while the trigger in TamagotchiAnimatorParameters
        /// is ClothingShop_Celebrate with no suffix.
        /// </summary>
        public static readonly TamagotchiAnimatorState ClothingShopCelebrateA = new TamagotchiAnimatorState("ClothingShop_Celebrate_A");

        public static readonly TamagotchiAnimatorState ClothingShopCelebrateB = new TamagotchiAnimatorState("ClothingShop_Celebrate_B");

        public static readonly TamagotchiAnimatorState ClothingShopDefaultIdle = new TamagotchiAnimatorState("ClothingShop_DefaultIdle");

        /// <summary>
        /// The Eating_Dragging_ states come in four variants: Like, Neutral, Reject and Urgency.
        /// The Eating_Eating_ states have only Like and Neutral, so there is no Reject or Urgency
        /// eating state to refer to.
        /// </summary>
        public static readonly TamagotchiAnimatorState EatingDraggingLike = new TamagotchiAnimatorState("Eating_Dragging_Like");

        public static readonly TamagotchiAnimatorState EatingDraggingNeutral = new TamagotchiAnimatorState("Eating_Dragging_Neutral");

        public static readonly TamagotchiAnimatorState EatingDraggingReject = new TamagotchiAnimatorState("Eating_Dragging_Reject");

        public static readonly TamagotchiAnimatorState EatingDraggingUrgency = new TamagotchiAnimatorState("Eating_Dragging_Urgency");

        public static readonly TamagotchiAnimatorState EatingEatingLike = new TamagotchiAnimatorState("Eating_Eating_Like");

        public static readonly TamagotchiAnimatorState EatingEatingNeutral = new TamagotchiAnimatorState("Eating_Eating_Neutral");

        public static readonly TamagotchiAnimatorState EatingFinished = new TamagotchiAnimatorState("Eating_Finished");

        /// <summary>
        /// "Eating_Not_Hungry" and "Eating_Reject" also name parameters, a bool and a trigger, in
        /// TamagotchiAnimatorParameters.
        /// </summary>
        public static readonly TamagotchiAnimatorState EatingNotHungry = new TamagotchiAnimatorState("Eating_Not_Hungry");

        public static readonly TamagotchiAnimatorState EatingReject = new TamagotchiAnimatorState("Eating_Reject");

        public static readonly TamagotchiAnimatorState EatingStart = new TamagotchiAnimatorState("Eating_Start");

        public static readonly TamagotchiAnimatorState EatingTelegraphHunger = new TamagotchiAnimatorState("Eating_Telegraph_Hunger");

        public static readonly TamagotchiAnimatorState EatingTelegraphUrgency = new TamagotchiAnimatorState("Eating_Telegraph_Urgency");

        /// <summary>
        /// "Idle" is capitalised and is a different string from the lowercase tag "idle" in
        /// TamagotchiAnimatorTags.
        /// </summary>
        public static readonly TamagotchiAnimatorState Idle = new TamagotchiAnimatorState("Idle");

        public static readonly TamagotchiAnimatorState IdleMouthOpen = new TamagotchiAnimatorState("Idle_MouthOpen");

        /// <summary>
        /// Reject, Rub and Tap share their strings with parameters. Interaction_RubFinished has no
        /// matching parameter.
        /// </summary>
        public static readonly TamagotchiAnimatorState InteractionReject = new TamagotchiAnimatorState("Interaction_Reject");

        public static readonly TamagotchiAnimatorState InteractionRub = new TamagotchiAnimatorState("Interaction_Rub");

        public static readonly TamagotchiAnimatorState InteractionRubFinished = new TamagotchiAnimatorState("Interaction_RubFinished");

        public static readonly TamagotchiAnimatorState InteractionTap = new TamagotchiAnimatorState("Interaction_Tap");

        /// <summary>
        /// The character-specific states differ in which members exist. Kuchipatchi has Celebrate,
        /// Find, Hide and HideIdle, Lovelitchy has Find, HideIdle and TreeExit, and Memetchi has
        /// Find and HideIdle. Code shared across all three can rely only on Find and HideIdle.
        /// </summary>
        public static readonly TamagotchiAnimatorState KuchipatchiARCelebrate = new TamagotchiAnimatorState("Kuchipatchi_AR_Celebrate");

		public static readonly TamagotchiAnimatorState KuchipatchiARFind = new TamagotchiAnimatorState("Kuchipatchi_AR_Find");

		public static readonly TamagotchiAnimatorState KuchipatchiARHide = new TamagotchiAnimatorState("Kuchipatchi_AR_Hide");

		public static readonly TamagotchiAnimatorState KuchipatchiARHideIdle = new TamagotchiAnimatorState("Kuchipatchi_AR_HideIdle");

        /// <summary>
        /// The three LevelUp_ states are Start, Loop and Idle, with no matching parameter in
        /// TamagotchiAnimatorParameters.
        /// </summary>
        public static readonly TamagotchiAnimatorState LevelUpIdle = new TamagotchiAnimatorState("LevelUp_Idle");

        public static readonly TamagotchiAnimatorState LevelUpLoop = new TamagotchiAnimatorState("LevelUp_Loop");

        public static readonly TamagotchiAnimatorState LevelUpStart = new TamagotchiAnimatorState("LevelUp_Start");

		public static readonly TamagotchiAnimatorState LovelitchyARFind = new TamagotchiAnimatorState("Lovelitchy_AR_Find");

		public static readonly TamagotchiAnimatorState LovelitchyARHideIdle = new TamagotchiAnimatorState("Lovelitchy_AR_HideIdle");

		public static readonly TamagotchiAnimatorState LovelitchyARTreeExit = new TamagotchiAnimatorState("Lovelitchy_AR_TreeExit");

		public static readonly TamagotchiAnimatorState MemetchiARFind = new TamagotchiAnimatorState("Memetchi_AR_Find");

		public static readonly TamagotchiAnimatorState MemetchiARHideIdle = new TamagotchiAnimatorState("Memetchi_AR_HideIdle");

		/// <summary>
		/// Pooping_Progress is also the name of a float parameter, and Pooping_Sequence is an int
		/// parameter with no state of that name.
		/// </summary>
		public static readonly TamagotchiAnimatorState PoopingFinished = new TamagotchiAnimatorState("Pooping_Finished");

        public static readonly TamagotchiAnimatorState PoopingIdleFinished = new TamagotchiAnimatorState("Pooping_IdleFinished");

        public static readonly TamagotchiAnimatorState PoopingProgress = new TamagotchiAnimatorState("Pooping_Progress");

        public static readonly TamagotchiAnimatorState PoopingStart = new TamagotchiAnimatorState("Pooping_Start");

        /// <summary>
        /// The Run_ suffixes are Happiness, Hunger, Sleepiness and Urgency, matching the four
        /// Telegraph names.
        /// </summary>
        public static readonly TamagotchiAnimatorState Run = new TamagotchiAnimatorState("Run");

        public static readonly TamagotchiAnimatorState RunHappiness = new TamagotchiAnimatorState("Run_Happiness");

        public static readonly TamagotchiAnimatorState RunHunger = new TamagotchiAnimatorState("Run_Hunger");

        public static readonly TamagotchiAnimatorState RunSleepiness = new TamagotchiAnimatorState("Run_Sleepiness");

        public static readonly TamagotchiAnimatorState RunUrgency = new TamagotchiAnimatorState("Run_Urgency");

        /// <summary>
        /// The Sleeping_ states share a prefix with the bool parameter "Sleeping", but none of them
        /// equals that string. "Sleeping_Reject" also names a trigger.
        /// </summary>
        public static readonly TamagotchiAnimatorState SleepingGoToSleep = new TamagotchiAnimatorState("Sleeping_GoToSleep");

        public static readonly TamagotchiAnimatorState SleepingReject = new TamagotchiAnimatorState("Sleeping_Reject");

        public static readonly TamagotchiAnimatorState SleepingSleep = new TamagotchiAnimatorState("Sleeping_Sleep");

        public static readonly TamagotchiAnimatorState SleepingStart = new TamagotchiAnimatorState("Sleeping_Start");

        public static readonly TamagotchiAnimatorState SleepingTelegraphSleepiness = new TamagotchiAnimatorState("Sleeping_Telegraph_Sleepiness");

        /// <summary>
        /// This entry and SleepingTelegraphSleepiness are separate states that differ only by the
        /// Slumber suffix.
        /// </summary>
        public static readonly TamagotchiAnimatorState SleepingTelegraphSleepinessSlumber = new TamagotchiAnimatorState("Sleeping_Telegraph_Sleepiness_Slumber");

        public static readonly TamagotchiAnimatorState SleepingTelegraphUrgency = new TamagotchiAnimatorState("Sleeping_Telegraph_Urgency");

        public static readonly TamagotchiAnimatorState SleepingWakeUp = new TamagotchiAnimatorState("Sleeping_WakeUp");

        public static readonly TamagotchiAnimatorState SleepingWakeUpTelegraphSleepiness = new TamagotchiAnimatorState("Sleeping_WakeUp_Telegraph_Sleepiness");

        /// <summary>
        /// These four strings are identical to the four Telegraph bool parameters, and they are
        /// states with no Sleeping_ or Eating_ prefix.
        /// </summary>
        public static readonly TamagotchiAnimatorState TelegraphHappiness = new TamagotchiAnimatorState("Telegraph_Happiness");

        public static readonly TamagotchiAnimatorState TelegraphHunger = new TamagotchiAnimatorState("Telegraph_Hunger");

        public static readonly TamagotchiAnimatorState TelegraphSleepiness = new TamagotchiAnimatorState("Telegraph_Sleepiness");

        public static readonly TamagotchiAnimatorState TelegraphUrgency = new TamagotchiAnimatorState("Telegraph_Urgency");

        #endregion
    }
}
