/*
 * Reports tutorial step 10, the hungry flag, which is the last number in the petting stage; the
 * caller supplies only completion.
 */
namespace Pelsara.MTF.Analytics
{
    public class PettingHungryEvent : TutorialEvent
    {
        public PettingHungryEvent( float stepCompletion = 1 )
            : base( 10, AnalyticsFTUEStepLevel.petting, AnalyticsFTUEStepName.hungry, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new PettingHungryEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() goes to Send(1), which sends completion 1, the constructor's default value.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}
