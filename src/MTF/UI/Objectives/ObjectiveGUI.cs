/*
 * Fills an objective row from an Objective. It sets the description, the progress text from the
 * current and required counts, the fill bar from Progress, and a checkbox shown only when the
 * objective is complete.
 */
using Pelsara.Localizations;
using Pelsara.MTF.Objectives;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Objectives
{
    public class ObjectiveGUI : MonoBehaviour, IItemGUI<Objective>
    {
        [SerializeField] private StyledText descriptionText = null;
        [SerializeField] private StyledText progressText = null;
        [SerializeField] private Image progressFillImage = null;
        [SerializeField] private Image checkboxImage = null;

        public void Initialize(Objective targetItem)
        {
            this.descriptionText.Text = targetItem.Description;
            this.progressText.Text = LocalizationKeys.CareerPathsProgressText.FormatLocalized(targetItem.CurrentCount, targetItem.RequiredCount);
            // Unity clamps fillAmount to 0–1, so a Progress outside that range shows as an empty
            // or full bar.
            this.progressFillImage.fillAmount = targetItem.Progress;
            checkboxImage.enabled = targetItem.IsComplete;
        }
    }
}
