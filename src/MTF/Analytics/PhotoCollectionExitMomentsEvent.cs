/*
 * Builds a tutorial-step event with fixed values and passes it to the inherited SendInternal; both
 * Send overloads end in that one path.
 */
namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 70 is a click step named exit_moments, in the photo_collection level.
    /// </summary>
    public class PhotoCollectionExitMomentsEvent : TutorialEvent
    {
        public PhotoCollectionExitMomentsEvent( float stepCompletion = 1 )
            : base( 70, AnalyticsFTUEStepLevel.photo_collection, AnalyticsFTUEStepName.exit_moments, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new PhotoCollectionExitMomentsEvent( stepCompletion ).SendInternal();
        }


        public static new void Send()
        {
            // Passes 1, the same value the constructor uses when stepCompletion is omitted.
            Send( 1 );
        }
    }
}
