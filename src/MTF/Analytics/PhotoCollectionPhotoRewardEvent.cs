namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 67 is a flag step named photo_reward, in the photo_collection level.
    /// </summary>
    public class PhotoCollectionPhotoRewardEvent : TutorialEvent
    {
        public PhotoCollectionPhotoRewardEvent( float stepCompletion = 1 )
            : base( 67, AnalyticsFTUEStepLevel.photo_collection, AnalyticsFTUEStepName.photo_reward, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new PhotoCollectionPhotoRewardEvent( stepCompletion ).SendInternal();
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
