namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 19 is in the eating level. It is a click step named give_food.
    /// </summary>
    public class EatingGiveFoodEvent : TutorialEvent
    {
        public EatingGiveFoodEvent( float stepCompletion = 1 )
            : base( 19, AnalyticsFTUEStepLevel.eating, AnalyticsFTUEStepName.give_food, stepCompletion, UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new EatingGiveFoodEvent( stepCompletion ).SendInternal();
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
