/*
 * Declares each Animator parameter the Tamagotchi controller uses, wrapped in a type whose name
 * gives its kind: trigger, bool, int or float. Callers use these fields instead of writing
 * parameter strings. The strings must match the controller's parameter names exactly, including
 * case and underscores, and the compiler cannot catch a mismatch.
 */
namespace Pelsara.MTF.Animations
{
    public static class TamagotchiAnimatorParameters
    {
        #region Static

        public static readonly TamagotchiAnimatorInt BathingSequence = new TamagotchiAnimatorInt("Bathing_Sequence");

        /// <summary>
        /// Cheer, CheerIdle and CheerShort also appear as state names in TamagotchiAnimatorStates.
        /// Here they are triggers, and Unity keeps parameters apart from states, so sharing a name
        /// does not make them the same entry.
        /// </summary>
        public static readonly TamagotchiAnimatorTrigger Cheer = new TamagotchiAnimatorTrigger("Cheer");

        public static readonly TamagotchiAnimatorTrigger CheerIdle = new TamagotchiAnimatorTrigger("CheerIdle");

        public static readonly TamagotchiAnimatorTrigger CheerShort = new TamagotchiAnimatorTrigger("CheerShort");

        /// <summary>
        /// There is no state named exactly ClothingShop_Celebrate; the states use the suffixes _A
        /// and _B.
        /// </summary>
        public static readonly TamagotchiAnimatorTrigger ClothingShopCelebrate = new TamagotchiAnimatorTrigger("ClothingShop_Celebrate");

        public static readonly TamagotchiAnimatorBool EatingDraggingFood = new TamagotchiAnimatorBool("Eating_Dragging_Food");

        public static readonly TamagotchiAnimatorTrigger EatingEat = new TamagotchiAnimatorTrigger("Eating_Eat");

        /// <summary>
        /// An int rather than a bool, so it can carry more than two values. This class gives no
        /// meaning to any particular number.
        /// </summary>
        public static readonly TamagotchiAnimatorInt EatingLikeStatus = new TamagotchiAnimatorInt("Eating_Like_Status");

        public static readonly TamagotchiAnimatorBool EatingNotHungry = new TamagotchiAnimatorBool("Eating_Not_Hungry");

        public static readonly TamagotchiAnimatorTrigger EatingReject = new TamagotchiAnimatorTrigger("Eating_Reject");

        public static readonly TamagotchiAnimatorTrigger InteractionReject = new TamagotchiAnimatorTrigger("Interaction_Reject");

        public static readonly TamagotchiAnimatorBool InteractionRub = new TamagotchiAnimatorBool("Interaction_Rub");

        public static readonly TamagotchiAnimatorTrigger InteractionTap = new TamagotchiAnimatorTrigger("Interaction_Tap");

        public static readonly TamagotchiAnimatorFloat PoopingProgress = new TamagotchiAnimatorFloat("Pooping_Progress");

        public static readonly TamagotchiAnimatorInt PoopingSequence = new TamagotchiAnimatorInt("Pooping_Sequence");

        /// <summary>
        /// Inside this class, a bare Random refers to this field. Code added here that needs
        /// System.Random or UnityEngine.Random must qualify the name.
        /// </summary>
        public static readonly TamagotchiAnimatorFloat Random = new TamagotchiAnimatorFloat("Random");

        public static readonly TamagotchiAnimatorTrigger Reset = new TamagotchiAnimatorTrigger("Reset");

        public static readonly TamagotchiAnimatorBool Sleeping = new TamagotchiAnimatorBool("Sleeping");

        public static readonly TamagotchiAnimatorTrigger SleepingReject = new TamagotchiAnimatorTrigger("Sleeping_Reject");

        /// <summary>
        /// The four Telegraph bools use the same strings as the four Telegraph states in
        /// TamagotchiAnimatorStates.
        /// </summary>
        public static readonly TamagotchiAnimatorBool TelegraphHappiness = new TamagotchiAnimatorBool("Telegraph_Happiness");

        public static readonly TamagotchiAnimatorBool TelegraphHunger = new TamagotchiAnimatorBool("Telegraph_Hunger");

        public static readonly TamagotchiAnimatorBool TelegraphSleepiness = new TamagotchiAnimatorBool("Telegraph_Sleepiness");

        public static readonly TamagotchiAnimatorBool TelegraphUrgency = new TamagotchiAnimatorBool("Telegraph_Urgency");

        public static readonly TamagotchiAnimatorBool Walking = new TamagotchiAnimatorBool("Walking");

        #endregion
    }
}
