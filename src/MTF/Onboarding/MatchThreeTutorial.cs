/*
 * Runs the match-three tutorial as one coroutine. After a one-second wait it starts the board from
 * the saved colour layout in initialGrid and waits until the board accepts input. It then walks
 * the player through a guided swap, a bonus-gem callout and the help button, sending an analytics
 * event after each step and marking the tutorial complete at the end. During the guided swap the
 * board is locked except for one gem, swipes are limited to the right, and an endless highlight
 * routine cycles over the gems to match; all of this is undone once the move is made.
 * SaveTutorialGemGrid is an editor helper that fills initialGrid from a live board.
 */
using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.Routines;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.General;
using Pelsara.MTF.Minigames;
using Pelsara.MTF.Minigames.MatchThree;
using Pelsara.MTF.Minigames.MatchThree.UI;
using Pelsara.MTF.UI.Onboarding;
using Pelsara.MTF.UI.WaitForTap;
using UnityEngine;

namespace Pelsara.MTF.Onboarding
{

    public class MatchThreeTutorial : TutorialBehaviour
    {
        [SerializeField]
        private MatchThreeTapCollider tapCollider;
        [SerializeField]
        private RectTransform helpButtonRectTransform;
        [SerializeField]
        private GameObject overlayFirstMatch;
        [SerializeField]
        private Transform pointingTransform;

        /// <summary>
        /// Grid coordinates of the gems highlighted during the guided swap, resolved through
        /// GetGridGem in array order, which is also the highlight order.
        /// </summary>
        [SerializeField]
        private Point[] targetMatchPositions;
        /// <summary>
        /// Coordinates of the one gem made interactable and pointed at with a drag-right hand
        /// during the guided swap.
        /// </summary>
        [SerializeField]
        private Point targetGemToMove;
        /// <summary>
        /// Flattened board colours passed to StartWithTutorial. SaveTutorialGemGrid writes them
        /// with x as the outer loop, so a cell's index is x * height + y; on a grid 8 cells tall,
        /// cell (1, 2) is index 10.
        /// </summary>
        [SerializeField]
        private GemColor[] initialGrid;
        
        /// <summary>
        /// Kept so the endless highlight loop can be stopped once the player has swapped.
        /// </summary>
        private Routine highlightRoutine;

        protected override TutorialID TutorialID => TutorialID.MatchThree;

        protected override IEnumerator PlayEnumerator()
        {
            yield return new WaitForSeconds(1f);
            
            MatchThreeManager.Instance.StartWithTutorial(initialGrid);
            // Polls once per frame so the welcome event and dialog appear only after the board is
            // ready for input.
            while (!MatchThreeManager.Instance.IsInteractable)
            {
                yield return null;
            }

            MatchThreeWelcomeEvent.Send();

            SpeechDialogOverlay.Instance.Show(
                LocalizationKeys.OnboardingMatchThreeReachTheTarget.Localized,
                SpeechDialogLocation.Top,
                SpeechDialogImage.Smile);

            // The collider is active only while waiting for the tap that dismisses the first
            // dialog.
            tapCollider.gameObject.SetActive(true);
            yield return tapCollider.WaitForTap();
            tapCollider.gameObject.SetActive(false);

            SpeechDialogOverlay.Instance.Show(
                LocalizationKeys.OnboardingMatchThreeSwapBlocks.Localized, 
                SpeechDialogLocation.Top,
                SpeechDialogImage.Smile);

            // Board input and hints are switched off so the player can neither swap other gems nor
            // be hinted elsewhere; only the target gem is re-enabled below.
            MatchThreeManager.Instance.ToggleInteraction(false);
            MatchThreeManager.Instance.ToggleHints(false);
            
            overlayFirstMatch.SetActive(true);
            List<Gem> gemsToBeHighlighted = GetMatchGems();
            // Owned by this behaviour and loops until it is stopped after the move.
            highlightRoutine = Routine.Start(HighlightGemsEnumerator(gemsToBeHighlighted.ToArray()), this);
            Gem targetGem = GetTargetGem();
            targetGem.ToggleInteractable(true);
            // The right-only constraint matches the DragRight hand animation pointed at the target
            // gem.
            MatchThreeManager.Instance.SetSwipeConstraint(SwipeDirection.Right);
            HandOverlay.Instance.PointAt(targetGem, HandAnimation.DragRight, 0f, 20f);
            
            yield return MatchThreeManager.Instance.WaitForPlayerMovementEnumerator();
            MatchThreeSwapBlocksEvent.Send();
            
            // The constraint is cleared before interaction is restored, so free play afterwards is
            // not limited to right swipes.
            MatchThreeManager.Instance.ClearSwipeConstraint();

            MatchThreeManager.Instance.ToggleInteraction(true);
            
            overlayFirstMatch.SetActive(false);
            highlightRoutine.Stop();
            HandOverlay.Instance.Hide();
            SpeechDialogOverlay.Instance.Hide();
            
            // Waits until the board holds a bonus gem, which GetFirstBonusGem then returns for the
            // hand to point at.
            yield return MatchThreeManager.Instance.WaitUntilHaveBonusGemEnumerator();
            Gem bonusGem = MatchThreeManager.Instance.GetFirstBonusGem();
            SpeechDialogOverlay.Instance.Show(
                LocalizationKeys.OnboardingMatchThreeCreateBigger.Localized,
                SpeechDialogLocation.Top,
                SpeechDialogImage.Smile);
            HandOverlay.Instance.PointAt(bonusGem, HandAnimation.None, 0f, 20f);
            yield return WaitForTapWindow.Instance.ShowAndWaitForTap();
            MatchThreeCombinationsEvent.Send();
            SpeechDialogOverlay.Instance.Hide();
            HandOverlay.Instance.Hide();

            SpeechDialogOverlay.Instance.Show(
                LocalizationKeys.OnboardingMatchThreeTapHelp.Localized, 
                SpeechDialogLocation.Middle,
                SpeechDialogImage.Smile);
            HandOverlay.Instance.PointAt(helpButtonRectTransform, HandAnimation.None, 0f, 20f);
            yield return WaitForTapWindow.Instance.ShowAndWaitForTap();
            MatchThreeHelpEvent.Send();
            SpeechDialogOverlay.Instance.Hide();
            HandOverlay.Instance.Hide();

            TutorialID.SetComplete();
        }
        
        /// <summary>
        /// Never finishes on its own. It highlights one gem, waits 0.2 s, moves to the next and
        /// wraps around; with three gems, each one flashes again every 0.6 s. It must be stopped
        /// through the Routine that runs it.
        /// </summary>
        private IEnumerator HighlightGemsEnumerator(params Gem[] gems)
        {
            while (true)
            {
                for (int i = 0; i < gems.Length; i++)
                {
                    Gem matchGem = gems[i];
                    matchGem.ShowHighlight();
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }

        /// <summary>
        /// Hides the first-match overlay, which would otherwise stay on if the window closed before
        /// the guided swap ended.
        /// </summary>
        protected override void OnWindowHide()
        {
            base.OnWindowHide();
            overlayFirstMatch.SetActive(false);
        }

        /// <summary>
        /// Returns one gem per entry in targetMatchPositions, in the same order.
        /// </summary>
        private List<Gem> GetMatchGems()
        {
            var gemList = new List<Gem>();
            for (int i = 0; i < targetMatchPositions.Length; i++)
            {
                Point targetPosition = targetMatchPositions[i];
                gemList.Add(MatchThreeManager.Instance.GetGridGem(targetPosition.x, targetPosition.y));
            }

            return gemList;
        }
        
        private Gem GetTargetGem()
        {
            return MatchThreeManager.Instance.GetGridGem(targetGemToMove.x, targetGemToMove.y);
        }

        /// <summary>
        /// Returns early outside play mode because it reads the live board. The array is sized to
        /// grid.Length, which is width times height.
        /// </summary>
        [ContextMenu("Save Tutorial Gem")]
        private void SaveTutorialGemGrid()
        {
            if (!Application.isPlaying)
            {
                return;
            }

            Gem[,] grid = MatchThreeManager.Instance.GetGrid();
            initialGrid = new GemColor[grid.Length];
            int id = 0;
            for (int x = 0; x < grid.GetLength(0); x++)
            {
                for (int y = 0; y < grid.GetLength(1); y++)
                {
                    initialGrid[id] = grid[x, y].GemColor;
                    id++;
                }
            }
        }
    }

}
