/*
 * Shows the active pet's careers one at a time, moving through them with a wrapping index. Each
 * career's objectives come from one of two places: the service's live requirements when it is the
 * current career, or a preview list that this window fills and releases itself. The shown career's
 * state decides which buttons appear: study starts the career and redraws it, and send closes this
 * window before opening the send-off. Hiding the window clears the objective GUIs and releases any
 * preview.
 */
using System.Collections.Generic;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.CareerPaths;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.General;
using Pelsara.MTF.Objectives;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Objectives;
using UnityEngine;

namespace Pelsara.MTF.UI.CareerProgress
{
    /// <summary>
    /// The adult pet's careers, one shown at a time with its objectives: study it to start it, and
    /// once its objectives are met, send the pet to town.
    /// </summary>
    public class CareersWindow : SingletonWindow<CareersWindow>, IOnWindowShow, IOnWindowHide
    {
        [SerializeField] private StyledText titleText = null;
        [SerializeField] private StyledText careerNameText = null;
        [SerializeField] private ObjectiveGUIs objectiveGUIs = null;
        [SerializeField] private GenericButtonSubprefab studyButton = null;
        [SerializeField] private GenericButtonSubprefab sendButton = null;
        [SerializeField] private GenericButtonSubprefab previousButton = null;
        [SerializeField] private GenericButtonSubprefab nextButton = null;

        private IList<CareerPath> careerPaths = new List<CareerPath>();
        private int index;

        /// <summary>
        /// The objectives of a career that is only looked at; they are let go when it is no longer
        /// shown.
        /// </summary>
        private readonly List<Objective> previewRequirements = new List<Objective>();

        public CareerPath DisplayingCareerPath
        {
            // Null when there are no careers. State reads this without a check, so State needs at
            // least one career.
            get { return careerPaths.Count > 0 ? careerPaths[index] : null; }
        }

        public CareerState State
        {
            get
            {
                // Locked is checked first, so a locked career reads as Locked even if it is the
                // current one.
                if (DisplayingCareerPath.IsLocked)
                {
                    return CareerState.Locked;
                }
                // Any unlocked career other than the current one can be studied.
                if (DisplayingCareerPath != Services.CareerPathService.CurrentCareerPath)
                {
                    return CareerState.Available;
                }
                return Services.CareerPathService.IsComplete ? CareerState.Completed : CareerState.InProgress;
            }
        }

        protected override void OnWindowInitialized()
        {
            studyButton.OnClickEvent += OnStudyClicked;
            sendButton.OnClickEvent += OnSendClicked;
            // Stepping past either end wraps around in ShowCareer.
            previousButton.OnClickEvent += () => ShowCareer(index - 1);
            nextButton.OnClickEvent += () => ShowCareer(index + 1);
        }

        /// <summary>
        /// Opens on the career in progress, else on the first one that is not locked.
        /// </summary>
        void IOnWindowShow.OnWindowShow()
        {
            careerPaths = CareerPaths.CareerPaths.GetCareerPaths(Singleton<ActiveTamagotchi>.Instance.TamagotchiID);
            // IndexOf gives -1 when there is no current career among them. The loop runs only
            // while shown is negative, so it stops at the first unlocked career: for locked,
            // locked, open, open, shown becomes 2.
            int shown = careerPaths.IndexOf(Services.CareerPathService.CurrentCareerPath);
            for (int i = 0; shown < 0 && i < careerPaths.Count; i++)
            {
                if (!careerPaths[i].IsLocked)
                {
                    shown = i;
                }
            }
            // If every career is locked, shown stays -1 and the first career is shown.
            ShowCareer(Mathf.Max(0, shown));
        }

        void IOnWindowHide.OnWindowHide()
        {
            // The GUIs are dropped before the preview objectives they show are released.
            objectiveGUIs.Clear();
            ReleasePreview();
        }

        private void ShowCareer(int careerIndex)
        {
            if (careerPaths.Count == 0)
            {
                return;
            }

            // The index wraps: with 4 careers, -1 gives (−1+4)%4 = 3 and 4 gives 8%4 = 0. This
            // holds for indexes down to -Count, which the ±1 buttons stay within.
            index = (careerIndex + careerPaths.Count) % careerPaths.Count;
            // Releases the last preview's objectives and empties the list before it can be filled
            // again.
            ReleasePreview();

            CareerPath careerPath = DisplayingCareerPath;
            // The current career's live requirements belong to the service and are never released
            // here.
            List<Objective> requirements = Services.CareerPathService.Requirements;
            if (careerPath != Services.CareerPathService.CurrentCareerPath)
            {
                careerPath.GenerateRequirements(previewRequirements);
                requirements = previewRequirements;
            }
            objectiveGUIs.Populate(requirements);

            CareerState state = State;
            titleText.Text = state == CareerState.Locked ? LocalizationKeys.CareerProgressLockedTitle.Localized : LocalizationKeys.CareerProgressTitle.Localized;
            careerNameText.Text = careerPath.DisplayName;
            studyButton.gameObject.SetActive(state == CareerState.Available);
            sendButton.gameObject.SetActive(state == CareerState.Completed);
            previousButton.gameObject.SetActive(careerPaths.Count > 1);
            nextButton.gameObject.SetActive(careerPaths.Count > 1);
        }

        private void OnStudyClicked()
        {
            Services.CareerPathService.StartCareerPath(DisplayingCareerPath);
            // Redraws the card: the studied career is now current, so its state becomes InProgress
            // or Completed and it shows the service's requirements.
            ShowCareer(index);
        }

        private void OnSendClicked()
        {
            // Closed first, as each screen of the send-off closes before the next opens: back never returns to the
            // careers of a pet that has left.
            Window.Close(false);
            WindowID.SendToTamatown.Window.Open();
        }

        private void ReleasePreview()
        {
            for (int i = 0; i < previewRequirements.Count; i++)
            {
                previewRequirements[i].Release();
            }
            previewRequirements.Clear();
        }
    }
}
