namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 32 is a click step named rub_face, in the bathing level.
    /// </summary>
    public class BathingRubFaceEvent : TutorialEvent
    {
        public BathingRubFaceEvent( float stepCompletion = 1 )
            : base( 32, AnalyticsFTUEStepLevel.bathing, AnalyticsFTUEStepName.rub_face, stepCompletion, UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BathingRubFaceEvent( stepCompletion ).SendInternal();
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
