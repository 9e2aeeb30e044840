/*
 * Reports tutorial step 28, the dirty flag of the bathing stage, through TutorialEvent, where only
 * the completion value varies.
 */
namespace Pelsara.MTF.Analytics
{
    public class BathingDirtyEvent : TutorialEvent
    {
        public BathingDirtyEvent( float stepCompletion = 1 )
            : base( 28, AnalyticsFTUEStepLevel.bathing, AnalyticsFTUEStepName.dirty, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BathingDirtyEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Forwards 1, the same value as the constructor's default completion.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}
