/*
 * Reports tutorial step 8, the pet_me flag, which is the first number of the petting stage,
 * through TutorialEvent.
 */
namespace Pelsara.MTF.Analytics
{
    public class PettingPetMeEvent : TutorialEvent
    {
        public PettingPetMeEvent( float stepCompletion = 1 )
            : base( 8, AnalyticsFTUEStepLevel.petting, AnalyticsFTUEStepName.pet_me, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new PettingPetMeEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() forwards 1, which gives the same completion as the constructor's default.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}
