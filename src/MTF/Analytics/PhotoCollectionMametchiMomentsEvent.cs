/*
 * Static Send methods create a new instance per call with the constructor's fixed step values and
 * the given stepCompletion, then call SendInternal on it.
 */
namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 69 is a flag step named mametchi_moments, in the photo_collection level.
    /// </summary>
    public class PhotoCollectionMametchiMomentsEvent : TutorialEvent
    {
        public PhotoCollectionMametchiMomentsEvent( float stepCompletion = 1 )
            : base( 69, AnalyticsFTUEStepLevel.photo_collection, AnalyticsFTUEStepName.mametchi_moments, stepCompletion,
                UIType.flag )
        {
        }


        /// <summary>
        /// Declared with new, so it hides rather than overrides the base class Send.
        /// </summary>
        public static new void Send( float stepCompletion )
        {
            new PhotoCollectionMametchiMomentsEvent( stepCompletion ).SendInternal();
        }


        public static new void Send()
        {
            Send( 1 );
        }
    }
}
