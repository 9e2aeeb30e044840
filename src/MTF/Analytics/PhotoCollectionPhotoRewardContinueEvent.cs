/*
 * Each Send call constructs one event carrying the base-class arguments below and forwards it
 * through SendInternal; the parameterless overload fixes stepCompletion at 1.
 */
namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 68 is a click step named photo_reward_continue, in the photo_collection level.
    /// </summary>
    public class PhotoCollectionPhotoRewardContinueEvent : TutorialEvent
    {
        /// <summary>
        /// stepCompletion is passed to the base unchanged; no range check happens here.
        /// </summary>
        public PhotoCollectionPhotoRewardContinueEvent( float stepCompletion = 1 )
            : base( 68, AnalyticsFTUEStepLevel.photo_collection, AnalyticsFTUEStepName.photo_reward_continue, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new PhotoCollectionPhotoRewardContinueEvent( stepCompletion ).SendInternal();
        }


        public static new void Send()
        {
            Send( 1 );
        }
    }
}
