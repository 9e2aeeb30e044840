/*
 * Shows a hint image for the current career path. Each poll picks one career requirement at random
 * and adds checks for its objective type to the base class's conditions. The requirement's GUI
 * texture is returned for the base class to show. The base conditions need the egg-opening
 * tutorial done, a career path set, and the career not yet complete.
 */
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.Services;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Activities;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.Objectives;

namespace Pelsara.MTF.Onboarding
{
    public class CareerHints : HintsBehaviour
    {
        protected override ILoadableTexture GetHintTexture()
        {
            // While the dinner room window has focus, only a food objective may be hinted. Any
            // other pick returns null, which fails the base class's hint-texture check, and the
            // base class polls again on the next frame.
            var isDinnerRoomFocussed = Services.WindowService.FocussedWindow != null && Services.WindowService.FocussedWindow.ID == WindowID.RoomWindowIDs.DinnerRoom;
            var requirements = Services.CareerPathService.Requirements;
            // A new requirement is picked on every poll, so a pick that fails its checks is simply
            // redrawn on the next frame.
            var nextObjective = requirements.Random();

            if (isDinnerRoomFocussed && !(nextObjective is FoodItemObjective))
            {
                return null;
            }

            if (nextObjective is FoodItemObjective)
            {
                CheckFoodConditions();
                // Only Hunger is exempt, so a food hint is not blocked by the hunger stat itself
                // telegraphing.
                CheckIsTelegraphing(StatType.Hunger);
            }

            if (nextObjective is MinigameObjective)
            {
                CheckIsTrue("Can play", ActivityID.Playing.CheckIfCanPerform());
                CheckIsTelegraphing(StatType.Happiness);
            }

            if (nextObjective is CostumeItemObjective)
            {
                var costumeItemObjective = (CostumeItemObjective)nextObjective;
                CheckNotEquals("Costume", ActiveTamagotchi.Instance.CostumeItem, costumeItemObjective.CostumeItem);
                // With no argument, no stat type is exempt from the telegraphing check.
                CheckIsTelegraphing();
            }

            // An objective of any other type adds no extra checks, and its texture is still
            // returned.
            return nextObjective.GUITexture;
        }

        protected override void CheckConditions()
        {
            CheckIsTrue("Is tutorial complete", TutorialID.EggOpening.IsComplete);
            CheckIsNotNull("Has career path", Services.CareerPathService.CurrentCareerPath);
            CheckIsFalse("Is career in progress", Services.CareerPathService.IsComplete);
        }
    }
}
