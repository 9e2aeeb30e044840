/*
 * A single pooled match-three tile with a color and an optional bonus. MatchThreeManager sets its
 * grid coordinates, dirty and triggered flags and collapse step count, and runs its coroutines:
 * initialize, collapse, trigger and bounce. Each coroutine drives a DOTween sequence and finishes
 * when that sequence completes. Clicks and swipes are handed back to the manager, and
 * ToggleInteractable can block them. OnDespawn kills every running sequence so a pooled gem does
 * not keep animating.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.MTF.General;
using Pelsara.MTF.Sheets;
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Audio.Library;
using Pelsara.MTF.Audio;
using Pelsara.Pooling;
using Random = UnityEngine.Random;

namespace Pelsara.MTF.Minigames.MatchThree
{
    public class Gem : MonoBehaviour, IPointerClickHandler, IOnDespawn, IDragHandler, IBeginDragHandler, IOnPause
    {
        [SerializeField] private GemColor gemColor;
        [SerializeField] private GemBonus gemBonus;

        /// <summary>
        /// Stored only for the manager to read and write; this class never acts on it apart from
        /// resetting it in InitializeEnumerator.
        /// </summary>
        private bool ignoreBonus;

        /// <summary>
        /// Grid column and row; y is lowered directly by CollapseEnumerator.
        /// </summary>
        private int x;
        private int y;

        private bool isDirty;
        private bool isTriggered;
        /// <summary>
        /// Number of rows this gem must fall in the next collapse; reset to 0 once the fall
        /// finishes.
        /// </summary>
        private int collapseSteps;
        private bool isInteractable = true;

        private Vector2 startDragPosition;
        private bool isDragging;
        /// <summary>
        /// Serves as the swipe threshold in screen units and also as the duration, in seconds, of
        /// the highlight and bounce tween steps.
        /// </summary>
        private const float MINIMUM_DRAG_AMOUNT = 0.2f;

        private Sequence collapseTween;
        private Sequence triggerTween;
        private Sequence bounceTween;
        private Sequence highlightTween;

        /// <summary>
        /// Resting scale captured on first initialization; selection scales relative to it.
        /// </summary>
        private Vector3 defaultScale;

        private GameObject spriteGameObject;
        private Renderer spriteGameObjectRenderer;
        /// <summary>
        /// Tweened value written to the sprite material's _Additive property during the exit
        /// animation.
        /// </summary>
        private float additiveValue;

        public GemColor GemColor
        {
            get
            {
                return gemColor;
            }
        }

        public GemBonus GemBonus
        {
            get
            {
                return gemBonus;
            }
        }

        public bool IgnoreBonus
        {
            get
            {
                return ignoreBonus;
            }
            set
            {
                ignoreBonus = value;
            }
        }

        public int X
        {
            get
            {
                return x;
            }
        }

        public int Y
        {
            get
            {
                return y;
            }
        }

        public bool IsDirty
        {
            get
            {
                return isDirty;
            }
            set
            {
                isDirty = value;
            }
        }

        public bool IsTriggered
        {
            get
            {
                return isTriggered;
            }
            set
            {
                isTriggered = value;
            }
        }

        public int CollapseSteps
        {
            get
            {
                return collapseSteps;
            }
            set
            {
                collapseSteps = value;
            }
        }
        
        /// <summary>
        /// Runs on each spawn from the pool. defaultScale is captured only while still zero, so the
        /// prefab's scale is kept across reuses. The scale is reset because a triggered gem ends at
        /// scale zero before despawning.
        /// </summary>
        public IEnumerator InitializeEnumerator(int x, int y)
        {
            this.x = x;
            this.y = y;

            if (defaultScale == default(Vector3))
            {
                defaultScale = transform.localScale;
            }
            
            collapseSteps = 0;
            transform.localScale = Vector3.one;
            ignoreBonus = false;
            
            // Requires a child named "Sprite" with a Renderer; otherwise this throws.
            spriteGameObject = transform.Find("Sprite").gameObject;
            spriteGameObjectRenderer = spriteGameObject.GetComponent<Renderer>();

            yield return null;
        }

        /// <summary>
        /// Changes only the logical position; the transform does not move.
        /// </summary>
        public void SetCoordinates(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Coordinates change at once, before the tween ends, so grid logic sees the new cell while
        /// the gem is still moving. With ignoreAnimation the transform is left where it is.
        /// </summary>
        public void MoveTo(int x, int y, bool ignoreAnimation = false)
        {
            SetCoordinates(x, y);

            if (!ignoreAnimation)
            {
                transform.DOMove(SingletonBehaviour<MatchThreeManager>.Instance.GridToWorldPosition(x, y), SingletonBehaviour<MatchThreeManager>.Instance.SwapTime).SetEase(SingletonBehaviour<MatchThreeManager>.Instance.SwapGemEase);
            }
        }

        /// <summary>
        /// Pulses to 1.2 scale and back, taking 0.2 + 0.1 + 0.2 = 0.5 seconds.
        /// </summary>
        public void ShowHighlight()
        {
            highlightTween = DOTween.Sequence();
            highlightTween.Append(transform.DOScale(1.2f, MINIMUM_DRAG_AMOUNT).SetEase(Ease.InOutSine));
            highlightTween.AppendInterval(0.1f);
            highlightTween.Append(transform.DOScale(1f, MINIMUM_DRAG_AMOUNT).SetEase(Ease.InOutSine));
            highlightTween.Play();
        }

        private void KillHighlightTween()
        {
            highlightTween?.Kill();
        }
        
        /// <summary>
        /// Drops the gem collapseSteps rows, staggered by index times CollapseDelayPerIndex. With
        /// CollapseTime t and 3 steps, y falls by 3: the gem moves with InCirc to one row above the
        /// target in 2t, then settles with OutBack in 2t. With 1 step there is only the settle leg.
        /// With 0 steps nothing moves and y is unchanged.
        /// </summary>
        public IEnumerator CollapseEnumerator(int index)
        {
            KillHighlightTween();

            if (collapseSteps == 0)
            {
                yield break;
            }

            y -= collapseSteps;
            float time = (collapseSteps - 1) * SingletonBehaviour<MatchThreeManager>.Instance.CollapseTime;

            collapseTween = DOTween.Sequence();
            collapseTween.AppendInterval(index * SingletonBehaviour<MatchThreeManager>.Instance.CollapseDelayPerIndex);

            if (collapseSteps > 1)
            {
                collapseTween.Append(transform.DOMove(SingletonBehaviour<MatchThreeManager>.Instance.GridToWorldPosition(x, y + 1), time).SetEase(Ease.InCirc));
                collapseTween.Append(transform.DOMove(SingletonBehaviour<MatchThreeManager>.Instance.GridToWorldPosition(x, y), 2f * SingletonBehaviour<MatchThreeManager>.Instance.CollapseTime).SetEase(Ease.OutBack));
            }
            else
            {
                collapseTween.Append(transform.DOMove(SingletonBehaviour<MatchThreeManager>.Instance.GridToWorldPosition(x, y), 2f * SingletonBehaviour<MatchThreeManager>.Instance.CollapseTime).SetEase(Ease.OutBack));
            }

            collapseTween.Play();

            yield return collapseTween.WaitForCompletionEnumerator();

            // Cleared only after the animation, so the manager can still read the step count while
            // the gem is falling.
            collapseSteps = 0;

            yield return new WaitForSeconds(0.1f);
        }

        public void SetAsSelected()
        {
            // Killing every tween targeting the transform stops any running scale or move first,
            // so the new scale tween does not fight another one.
            DOTween.Kill(transform);
            transform.DOScale(defaultScale * 1.4f, 0.3f).SetEase(Ease.InOutCirc);
        }

        public void Deselect()
        {
            DOTween.Kill(transform);
            transform.DOScale(defaultScale, 0.3f).SetEase(Ease.OutElastic);
        }

        /// <summary>
        /// Flags are cleared before the exit plays. Every bonus case ends up running the same exit
        /// animation and despawn. Plain gems play their sound immediately, while bonus gems play
        /// theirs from inside the tween after the stagger delay.
        /// </summary>
        public IEnumerator TriggerEnumerator(int gemIndex)
        {
            KillHighlightTween();
            
            isTriggered = false;
            isDirty = false;

            switch (gemBonus)
            {
                case GemBonus.LineClearHorizontal:
                    yield return HorizontalLineTriggerEnumerator(gemIndex);
                    break;
                case GemBonus.LineClearVertical:
                    yield return VerticalLineTriggerEnumerator(gemIndex);
                    break;
                case GemBonus.ColorBomb:
                    yield return ColorBombTriggerEnumerator(gemIndex);
                    break;
                case GemBonus.Bomb:
                    yield return BombTriggerEnumerator(gemIndex);
                    break;
                default:
                    PlayTriggerAudio();
                    yield return NormalTriggerEnumerator(gemIndex);
                    break;
            }
        }

        /// <summary>
        /// Stagger is gemIndex × 0.05 s, so gem 4 starts after 0.2 s. The gem then grows to 1.2
        /// while brightening for 0.15 s, and shrinks to zero while fading back for 0.25 s. Join
        /// runs each additive tween alongside its scale tween.
        /// </summary>
        private void DoNormalExitAnimation(int gemIndex)
        {
            triggerTween = DOTween.Sequence();

            float inTime = 0.15f;
            float outTime = 0.25f;
            float delay = gemIndex * 0.05f;

            triggerTween.SetDelay(delay);
            triggerTween.AppendCallback(() =>
            {
                if (gemBonus != GemBonus.None)
                {
                    PlayTriggerAudio();
                }
            });
            triggerTween.Append(transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), inTime).SetEase(Ease.OutCirc));
            triggerTween.Join(DOTween.To(() => additiveValue, (x) => additiveValue = x, 1f, inTime).SetEase(Ease.OutCirc).OnUpdate(ApplyAdditiveValue));

            triggerTween.Append(transform.DOScale(Vector3.zero, outTime).SetEase(Ease.InCirc));
            triggerTween.Join(DOTween.To(() => additiveValue, (x) => additiveValue = x, 0f, outTime).SetEase(Ease.InCirc).OnUpdate(ApplyAdditiveValue));

            triggerTween.Play();
        }

        private void PlayTriggerAudio()
        {
            // Indexes TriggerAudio by the bonus enum value, so that array needs one entry per
            // GemBonus value, in enum order.
            AudioKeyReference triggerAudio = SingletonBehaviour<MatchThreeManager>.Instance.TriggerAudio[(int)gemBonus];

            if (triggerAudio != null)
            {
                // Plain gems share the manager's TriggerAudioPlayer; bonus gems play with this gem
                // as the source.
                if (gemBonus == GemBonus.None)
                {
                    triggerAudio.Play(SingletonBehaviour<MatchThreeManager>.Instance.TriggerAudioPlayer, this);
                }
                else
                {
                    triggerAudio.Play(this);
                }
            }
        }

        private void ApplyAdditiveValue()
        {
            // Renderer.material gives this renderer its own material instance, so the glow does
            // not spread to other gems.
            spriteGameObjectRenderer.material.SetFloat("_Additive", additiveValue);
        }

        private IEnumerator NormalTriggerEnumerator(int gemIndex)
        {
            DoNormalExitAnimation(gemIndex);

            yield return triggerTween.WaitForCompletionEnumerator();

            // Despawn is skipped when the object is already inactive, such as a gem that has
            // already gone back to the pool.
            if (gameObject.activeSelf)
            {
                Pelsara.Pooling.SimplePool.Despawn(this);
            }

            yield return new WaitForSeconds(0.1f);
        }

        private IEnumerator VerticalLineTriggerEnumerator(int gemIndex)
        {
            DoNormalExitAnimation(gemIndex);

            yield return triggerTween.WaitForCompletionEnumerator();

            if (gameObject.activeSelf)
            {
                Pelsara.Pooling.SimplePool.Despawn(this);
            }

            yield return new WaitForSeconds(0.1f);
        }

        private IEnumerator HorizontalLineTriggerEnumerator(int gemIndex)
        {
            DoNormalExitAnimation(gemIndex);

            yield return triggerTween.WaitForCompletionEnumerator();

            if (gameObject.activeSelf)
            {
                Pelsara.Pooling.SimplePool.Despawn(this);
            }

            yield return new WaitForSeconds(0.1f);
        }

        private IEnumerator BombTriggerEnumerator(int gemIndex)
        {
            DoNormalExitAnimation(gemIndex);

            yield return triggerTween.WaitForCompletionEnumerator();

            if (gameObject.activeSelf)
            {
                Pelsara.Pooling.SimplePool.Despawn(this);
            }

            yield return new WaitForSeconds(0.1f);
        }

        private IEnumerator ColorBombTriggerEnumerator(int gemIndex)
        {
            DoNormalExitAnimation(gemIndex);

            yield return triggerTween.WaitForCompletionEnumerator();

            if (gameObject.activeSelf)
            {
                Pelsara.Pooling.SimplePool.Despawn(this);
            }

            yield return new WaitForSeconds(0.1f);
        }

        /// <summary>
        /// Bounce reach is measured as grid (Manhattan) distance. A gem at (2,3) with the source at
        /// (4,4) is 3 away and still bounces under the default limit. It moves strength world units
        /// toward the source and back, 0.2 s each. A gem on the source's cell has a zero direction
        /// and stays put.
        /// </summary>
        public IEnumerator BounceEnumerator(Gem source, float strength, int maxDistance = 3)
        {
            KillHighlightTween();
            
            int distance = Mathf.Abs(x - source.x) + Mathf.Abs(y - source.y);
            if (distance > maxDistance)
            {
                yield break;
            }

            Vector3 sourcePosition = SingletonBehaviour<MatchThreeManager>.Instance.GridToWorldPosition(source.x, source.y);
            Vector3 currentPosition = transform.position;
            Vector3 direction = sourcePosition - currentPosition;

            bounceTween = DOTween.Sequence();
            bounceTween.Append(transform.DOMove(currentPosition + (direction.normalized * strength), MINIMUM_DRAG_AMOUNT));
            bounceTween.Append(transform.DOMove(currentPosition, MINIMUM_DRAG_AMOUNT));

            bounceTween.Play();

            yield return bounceTween.WaitForCompletionEnumerator();
        }

        /// <summary>
        /// Pool callback; the sequences would otherwise keep moving the transform of an inactive or
        /// reused gem.
        /// </summary>
        public void OnDespawn()
        {
            collapseTween?.Kill();
            triggerTween?.Kill();
            bounceTween?.Kill();
            KillHighlightTween();
        }

        void IDragHandler.OnDrag(PointerEventData eventData)
        {
            if (!isInteractable)
            {
                return;
            }

            if (!isDragging)
            {
                return;
            }
            
            Vector2 currentPosition = eventData.position;
            // The swipe is ignored only while both axes stay under the threshold; crossing it on
            // either axis counts.
            if (Mathf.Abs(currentPosition.x - startDragPosition.x) < MINIMUM_DRAG_AMOUNT)
            {
                if (Mathf.Abs(eventData.position.y - startDragPosition.y) < MINIMUM_DRAG_AMOUNT)
                {
                    return;
                }
            }
            
            // The delta is measured from where the drag began, not from the previous frame.
            SingletonBehaviour<MatchThreeManager>.Instance.DoSwipe(this, eventData.position - startDragPosition);

            // Clearing the flag limits each drag to a single swipe; a new OnBeginDrag is needed
            // for another.
            isDragging = false;
        }

        void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
        {
            if (!isInteractable)
            {
                return;
            }

            isDragging = true;
            startDragPosition = eventData.position;
        }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            if (!isInteractable)
            {
                return;
            }

            // Selection and swapping are decided by the manager; the gem only reports the tap.
            SingletonBehaviour<MatchThreeManager>.Instance.SetClicked(this);
        }

        public void ToggleInteractable(bool isOn)
        {
            isInteractable = isOn;
        }

        /// <summary>
        /// Applies the pause state to all four tween sequences together.
        /// </summary>
        void IOnPause.OnPause(bool isPaused)
        {
            collapseTween.Pause(isPaused);
            highlightTween.Pause(isPaused);
            triggerTween.Pause(isPaused);
            bounceTween.Pause(isPaused);
        }
    }
}
