namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 75 is a flag step named new_egg, in the egg_opening level.
    /// </summary>
    public class EggOpeningNewEggEvent : TutorialEvent
    {
        public EggOpeningNewEggEvent( float stepCompletion = 1 )
            : base( 75, AnalyticsFTUEStepLevel.egg_opening, AnalyticsFTUEStepName.new_egg, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new EggOpeningNewEggEvent( stepCompletion ).SendInternal();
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
