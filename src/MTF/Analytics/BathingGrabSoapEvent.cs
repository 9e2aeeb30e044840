namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 31 is a click step named grab_soap, in the bathing level.
    /// </summary>
    public class BathingGrabSoapEvent : TutorialEvent
    {
        public BathingGrabSoapEvent( float stepCompletion = 1 )
            : base( 31, AnalyticsFTUEStepLevel.bathing, AnalyticsFTUEStepName.grab_soap, stepCompletion, UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BathingGrabSoapEvent( stepCompletion ).SendInternal();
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
