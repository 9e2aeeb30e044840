/*
 * Declares typed wrappers for two Animator state tags, both lowercase, unlike the capitalised
 * state names.
 */
namespace Pelsara.MTF.Animations
{
    public static class TamagotchiAnimatorTags
    {
        #region Static

		public static readonly TamagotchiAnimatorTag Idle = new TamagotchiAnimatorTag("idle");

        public static readonly TamagotchiAnimatorTag Main = new TamagotchiAnimatorTag("main");

        #endregion
    }
}
