namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 18 is a flag step named kitchen_2. It begins the eating level.
    /// </summary>
    public class EatingKitchen2Event : TutorialEvent
    {
        public EatingKitchen2Event( float stepCompletion = 1 )
            : base( 18, AnalyticsFTUEStepLevel.eating, AnalyticsFTUEStepName.kitchen_2, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new EatingKitchen2Event( stepCompletion ).SendInternal();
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
