namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 76 is a click step named tap_egg, in the egg_opening level.
    /// </summary>
    public class EggOpeningTapEggEvent : TutorialEvent
    {
        public EggOpeningTapEggEvent( float stepCompletion = 1 )
            : base( 76, AnalyticsFTUEStepLevel.egg_opening, AnalyticsFTUEStepName.tap_egg, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new EggOpeningTapEggEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Sends the step as fully complete, with stepCompletion 1.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}
