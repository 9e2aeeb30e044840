/*
 * Drives the evolution screens. EggOpeningWindow runs a coroutine that reacts to taps until the
 * egg mesh goes inactive. It then spawns the tamagotchi with the most evolution points, plays its
 * hatch animation, evolves, grants XP and saves. EvolutionWindow plays each step GUI in array
 * order, where a step scales in, may wait for a tap and scales out, and then returns to the main
 * room. ExperienceMeterGUI polls player data each frame to redraw the level number and tween a
 * circular XP fill with a cap marker on its edge.
 */
using DG.Tweening;

namespace Pelsara.MTF.UI.Evolution
{
	[UnityEngine.RequireComponent(typeof(Pelsara.Framework.UserInterface.Window))]
	public class EggOpeningWindow : UnityEngine.MonoBehaviour, Pelsara.Framework.UserInterface.IOnWindowShown, Pelsara.Framework.UserInterface.IOnWindowInitialized, Pelsara.Framework.UserInterface.IOnWindowShow
	{
		
		private const float TAP_SCALE_FACTOR = 0.05f;
		
		private Pelsara.Framework.UserInterface.Window window;

		[UnityEngine.SerializeField]
		private UnityEngine.GameObject tapToContinue;

		[UnityEngine.SerializeField]
		private Pelsara.Framework.Audio.Library.AudioKeyReference eggTapAudio;

		[UnityEngine.SerializeField]
		private Pelsara.Framework.Audio.Library.AudioKeyReference eggOpenAudio;
		
		/// <summary>
		/// Gate for the egg coroutine: set true on window initialization, while
		/// SetAllowStartSequence(false) makes the sequence wait frame by frame until it is set true
		/// again.
		/// </summary>
		private bool allowStartSequence;
		
		/// <summary>
		/// False until the hatchling has been spawned and its intro starts; reset on every show.
		/// </summary>
		private bool isEggOpen;
		
		public bool IsEggOpen
		{
			get
			{
				return this.isEggOpen;
			}
		}
		
		void Pelsara.Framework.UserInterface.IOnWindowInitialized.OnWindowInitialized(Pelsara.Framework.UserInterface.Window window)
		{
			this.window = window;
			this.allowStartSequence = true;
			this.isEggOpen = false;
		}

		void Pelsara.Framework.UserInterface.IOnWindowShow.OnWindowShow()
		{
			this.isEggOpen = false;
		}
		
		/// <summary>
		/// The sequence starts only once the window is fully shown, and the routine is tied to this
		/// component.
		/// </summary>
		void Pelsara.Framework.UserInterface.IOnWindowShown.OnWindowShown()
		{
			this.isEggOpen = false;
			Pelsara.Framework.Routines.Routine.Start(this.OpenEggEnumerator(), this);
		}
		
		private System.Collections.IEnumerator OpenEggEnumerator()
		{
			while (!this.allowStartSequence)
			{
				yield return null;
			}
			this.tapToContinue.SetActive(true);
			// The tap loop below runs for as long as this marker's GameObject stays active in the
			// hierarchy.
			Pelsara.MTF.Visuals.EggMeshMarker eggMesh = Pelsara.MTF.Gameplay.TamagotchiVisuals.ActiveTamagotchiVisual.Instance.GetComponentInChildren<Pelsara.MTF.Visuals.EggMeshMarker>();
			if (eggMesh != null)
			{
				int prevTapCount = Pelsara.MTF.Gameplay.TamagotchiVisuals.ActiveTamagotchiVisual.TapCount;
				while (eggMesh.gameObject.activeInHierarchy)
				{
					yield return null;
					// Taps are detected by comparing TapCount once per frame, so several taps in
					// one frame count once: going from 3 to 5 within a frame plays one tap
					// animation and one sound.
					if (prevTapCount != Pelsara.MTF.Gameplay.TamagotchiVisuals.ActiveTamagotchiVisual.TapCount)
					{
						prevTapCount = Pelsara.MTF.Gameplay.TamagotchiVisuals.ActiveTamagotchiVisual.TapCount;
						Events.Game.EggOpening.OnTap.Dispatch();
						Pelsara.MTF.Gameplay.TamagotchiVisuals.ActiveTamagotchiVisual.Instance.Animator.SetTrigger("Tap");
						this.eggTapAudio.Play(this, null);
					}
				}
			}
			else
			{
				UnityEngine.Debug.LogErrorFormat(Pelsara.MTF.Gameplay.TamagotchiVisuals.ActiveTamagotchiVisual.Instance, "Did not find the \'{0}\' component on the egg! Egg will open with one tap", new System.Object[] { typeof(Pelsara.MTF.Visuals.EggMeshMarker).Name });
				// Without the marker there is no end condition to poll, so a single tap opens the
				// egg.
				yield return Pelsara.MTF.Gameplay.TamagotchiVisuals.ActiveTamagotchiVisual.WaitForTap();
			}
			this.eggOpenAudio.Play(this, null);
			this.tapToContinue.SetActive(false);
			Pelsara.MTF.Gameplay.TamagotchiVisuals.ActiveTamagotchiVisual tamaVisual = Pelsara.MTF.Gameplay.TamagotchiVisuals.ActiveTamagotchiVisual.Instance;
			// The evolution target is the tamagotchi with the most points, the same query
			// EvolutionWindow uses.
			Pelsara.MTF.Gameplay.TamagotchiID newTamagotchiID = Pelsara.Framework.Services.Services.ActiveTamagotchi.Evolution.GetTamagotchiWithMostPoints();
			// The hatchling is spawned from the pool with the default costume as a child of the
			// current visual, and its local transform is reset so it sits exactly on that visual.
			UnityEngine.GameObject newTamaGO = Pelsara.Pooling.SimplePool.Spawn(Pelsara.MTF.Items.Costumes.CostumeItem.None.GetPrefab(newTamagotchiID), tamaVisual.transform);
			UnityEngine.TransformExtensions.ResetLocal(newTamaGO.transform);
			Pelsara.MTF.Gameplay.TamagotchiVisuals.TamagotchiBehaviour newTamaBehaviour = newTamaGO.GetComponentInChildren<Pelsara.MTF.Gameplay.TamagotchiVisuals.TamagotchiBehaviour>();
			UnityEngine.Animator newTamaAnimator = newTamaBehaviour.Animator;
			this.isEggOpen = true;
			newTamaAnimator.Play(Pelsara.MTF.Animations.TamagotchiAnimatorStates.BabyFutabatchiDefaultIntroEgg.StateName);
			// Waits until the intro state on layer 0 reaches 99.9% of its length; normalizedTime
			// runs from 0 to 1 over one play.
			while (newTamaAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.999f)
			{
				yield return null;
			}
			newTamaGO.GetComponentInChildren<Pelsara.MTF.Gameplay.TamagotchiVisuals.TamagotchiBehaviour>().ResetAnimator();
			if (!Pelsara.MTF.Onboarding.TutorialID.EggOpening.IsActive)
			{
				// The 2 second pause keeps the hatchling on screen and is skipped during the
				// egg-opening tutorial.
				yield return new UnityEngine.WaitForSeconds(2f);
			}
			// Evolution is applied in this order: swap the visual, update the evolution state,
			// grant XP, then save so the new tamagotchi and the XP are stored together.
			tamaVisual.ReplaceVisualByEvolve(newTamaGO, newTamagotchiID);
			Pelsara.Framework.Services.Services.ActiveTamagotchi.Evolution.EvolveTo(newTamagotchiID);
			Pelsara.MTF.General.Singleton<Pelsara.MTF.Player.PlayerData>.Instance.AddXP(Pelsara.MTF.Sheets.GeneralSheet.EggOpening.XPGain);
			Pelsara.MTF.General.Singleton<Pelsara.MTF.Player.PlayerData>.Instance.Save();
			if (Pelsara.MTF.Onboarding.TutorialID.EggOpening.IsActive)
			{
				// During the tutorial the sequence ends here and the window stays open.
				yield break;
			}
			// Not back to the previous screen: that is the career send-off's (its careers, ceremony and album page).
			this.window.Close(false);
			// The main room is opened only when closing this window leaves no focused window.
			if (Pelsara.Framework.Services.Services.WindowService.FocussedWindow == null)
			{
				Pelsara.Framework.Services.Services.WindowService.Open(Pelsara.Framework.UserInterface.WindowID.RoomWindowIDs.MainRoom, true);
			}
		}
		
		public void SetAllowStartSequence(bool allowStartSequence)
		{
			this.allowStartSequence = allowStartSequence;
		}
	}
	/// <summary>
	/// Base for one step of the evolution sequence; subclasses override its hooks and properties to
	/// change the wait message, skip the step, skip the tap wait or replace the animations.
	/// </summary>
	public abstract class EvolutionAnimationStepGUIBase : UnityEngine.MonoBehaviour
	{
		protected virtual string WaitMessage
		{
			get
			{
				return Pelsara.Localizations.LocalizationKeys.WaitFortapWindowWaitForTap.Localized;
			}
		}
		
		public virtual bool ShouldBeDisplayed
		{
			get
			{
				return true;
			}
		}
		
		protected virtual bool ShouldWaitForTap
		{
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// Order matters: the scale is collapsed before the object is activated, so it never shows
		/// a frame at full size before animating in. The step runs show, optional tap wait and
		/// hide, and ends with the object inactive again.
		/// </summary>
		public System.Collections.IEnumerator ShowEnumerator()
		{
			this.ResetToDefault();
			this.Prepare();
			this.gameObject.SetActive(true);
			yield return this.ShowAnimatedEnumerator();
			if (this.ShouldWaitForTap)
			{
				yield return Pelsara.MTF.UI.WaitForTap.WaitForTapWindow.Instance.ShowAndWaitForTap(this.WaitMessage);
			}
			yield return this.HideEnumerator();
		}
		
		protected virtual void Prepare()
		{
		}
		
		protected virtual System.Collections.IEnumerator ShowAnimatedEnumerator()
		{
			// Grows Y from its current scale to 1 over 0.5 s with an elastic overshoot;
			// WaitForCompletionEnumerator holds the caller until the tween ends.
			yield return this.transform.DOScaleY(1f, 0.5f).SetEase(Ease.OutElastic).WaitForCompletionEnumerator();
		}
		
		public System.Collections.IEnumerator HideEnumerator()
		{
			yield return this.HideAnimatedEnumerator();
			this.gameObject.SetActive(false);
		}
		
		protected virtual System.Collections.IEnumerator HideAnimatedEnumerator()
		{
			yield return this.transform.DOScaleY(0f, 0.5f).SetEase(Ease.InBack).WaitForCompletionEnumerator();
		}
		
		/// <summary>
		/// Collapsed state: Y scale 0 with X and Z at 1, so a Y tween alone is enough to reveal the
		/// step.
		/// </summary>
		public virtual void ResetToDefault()
		{
			this.transform.localScale = new UnityEngine.Vector3(1f, 0f, 1f);
		}
	}
	public class EvolutionWindow : Pelsara.MTF.UI.Generic.SingletonWindow<Pelsara.MTF.UI.Evolution.EvolutionWindow>, Pelsara.Framework.UserInterface.IOnWindowShow
	{
		
		[UnityEngine.SerializeField]
		private Pelsara.MTF.UI.Evolution.EvolutionAnimationStepGUIBase[] animationStepGUIs;
		
		private Pelsara.MTF.Gameplay.TamagotchiID currentTamagotchi;
		
		private Pelsara.MTF.Gameplay.TamagotchiID nextTamagotchi;
		
		private System.Collections.Generic.IList<Pelsara.MTF.Unlocking.IUnlockable> rewards;
		
		public Pelsara.MTF.Gameplay.TamagotchiID CurrentTamagotchi
		{
			get
			{
				return this.currentTamagotchi;
			}
		}
		
		public Pelsara.MTF.Gameplay.TamagotchiID NextTamagotchi
		{
			get
			{
				return this.nextTamagotchi;
			}
		}
		
		public System.Collections.Generic.IList<Pelsara.MTF.Unlocking.IUnlockable> Rewards
		{
			get
			{
				return this.rewards;
			}
		}
		
		void Pelsara.Framework.UserInterface.IOnWindowShow.OnWindowShow()
		{
			// InSequence is activated with this window as its owner and deactivated with the same
			// owner after the last step.
			Pelsara.MTF.GameStateMachines.GameState.InSequence.Activate(this);
			Pelsara.Framework.Routines.Routine.Start(this.EvolutionEnumerator());
		}
		
		private System.Collections.IEnumerator EvolutionEnumerator()
		{
			// The current and next tamagotchi are captured before any step runs, so steps can read
			// them through CurrentTamagotchi and NextTamagotchi; Rewards starts as an empty
			// read-only list.
			this.currentTamagotchi = Pelsara.Framework.Services.Services.ActiveTamagotchi.TamagotchiID;
			this.nextTamagotchi = Pelsara.Framework.Services.Services.ActiveTamagotchi.Evolution.GetTamagotchiWithMostPoints();
			this.rewards = new System.Collections.Generic.List<Pelsara.MTF.Unlocking.IUnlockable>().AsReadOnly();
			for (int i = 0; i < this.animationStepGUIs.Length; i++)
			{
				if (!this.animationStepGUIs[i].ShouldBeDisplayed)
				{
					continue;
				}
				// Steps run one after another; each ShowEnumerator finishes, tap wait included,
				// before the next step starts.
				yield return this.animationStepGUIs[i].ShowEnumerator();
			}
			Pelsara.MTF.Gameplay.TamagotchiVisuals.ActiveTamagotchiVisual.Instance.PlayAnimation(Pelsara.MTF.Animations.TamagotchiAnimatorStates.Idle, 0.5f);
			Pelsara.MTF.GameStateMachines.GameState.InSequence.Deactivate(this);
			// Unlike EggOpeningWindow, this always opens the main room after closing.
			this.Window.Close(false);
			Pelsara.Framework.Services.Services.WindowService.Open(Pelsara.Framework.UserInterface.WindowID.RoomWindowIDs.MainRoom, true);
		}
		
	}
	public class ExperienceMeterGUI : UnityEngine.MonoBehaviour, Pelsara.Framework.UserInterface.IOnWindowInitialized
	{
		
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Image progressImage;
		
		[UnityEngine.SerializeField]
		private UnityEngine.RectTransform beginCap;
		
		[UnityEngine.SerializeField]
		private UnityEngine.RectTransform endCap;
		
		[UnityEngine.SerializeField]
		private float capsRadius;
		
		[UnityEngine.SerializeField]
		private UnityEngine.ParticleSystem particleReadyToLevelEffect;

		[UnityEngine.SerializeField]
		private UnityEngine.ParticleSystem particleLevelUpEffect;

		[UnityEngine.SerializeField]
		private Pelsara.MTF.UI.Generic.StyledText levelText;
		
		/// <summary>
		/// Set on window initialization; Update does nothing before that.
		/// </summary>
		private bool isInitialized;
		
		private DG.Tweening.Tweener tweener;

		private int lastDisplayLevel;

		/// <summary>
		/// Starts at 10 so the first Update sees lower progress and snaps the fill straight to it
		/// without a tween, provided progress is below 10.
		/// </summary>
		private float tweenToValue = 10f;

		/// <summary>
		/// Both caps are zeroed, then the begin cap is placed at value 0, the top of the ring (x 0,
		/// y capsRadius); the end cap then follows the fill.
		/// </summary>
		void Pelsara.Framework.UserInterface.IOnWindowInitialized.OnWindowInitialized(Pelsara.Framework.UserInterface.Window window)
		{
			Events.Game.Player.OnLevelUp += this.OnPlayerLevelUp;
			this.isInitialized = true;
			this.beginCap.transform.localPosition = UnityEngine.Vector3.zero;
			this.endCap.transform.localPosition = UnityEngine.Vector3.zero;
			this.SetCapPosition(this.beginCap, 0f);
		}
		
		private void OnPlayerLevelUp(int level)
		{
			this.particleLevelUpEffect.Play();
		}
		
		private void Update()
		{
			if (!this.isInitialized)
			{
				return;
			}
			// The level text is rewritten only when the display level changes.
			int displayLevel = Pelsara.MTF.General.Singleton<Pelsara.MTF.Player.PlayerData>.Instance.DisplayLevel;
			if (this.lastDisplayLevel != displayLevel)
			{
				this.levelText.Text = displayLevel.ToString();
				this.lastDisplayLevel = displayLevel;
			}
			// A drop in progress, for example from 0.95 to 0.1 after a level up, cancels any
			// running tween and snaps the fill down.
			if (Pelsara.MTF.General.Singleton<Pelsara.MTF.Player.PlayerData>.Instance.LevelXPProgress < this.tweenToValue)
			{
				this.tweener.Kill(false);
				this.tweenToValue = Pelsara.MTF.General.Singleton<Pelsara.MTF.Player.PlayerData>.Instance.LevelXPProgress;
				this.OnTweenUpdate(this.tweenToValue);
				return;
			}
			float diffPercentage = Pelsara.MTF.General.Singleton<Pelsara.MTF.Player.PlayerData>.Instance.LevelXPProgress - this.tweenToValue;
			if (diffPercentage > 0.01f)
			{
				this.tweener.Kill(false);
				this.tweenToValue = Pelsara.MTF.General.Singleton<Pelsara.MTF.Player.PlayerData>.Instance.LevelXPProgress;
				float tweenDuration;
				// Duration grows with the gap and is capped at 2 s: a gap of 0.2 tweens for 1 s,
				// while a gap of 0.5 would take 2.5 s and is capped at 2.
				tweenDuration = UnityEngine.Mathf.Min(diffPercentage * 5f, 2f);
				this.tweener = DG.Tweening.DOVirtual.Float(this.progressImage.fillAmount, this.tweenToValue, tweenDuration, this.OnTweenUpdate);
			}
			else
			{
				// Ready-to-level particles are switched only when progress is within 0.01 of the
				// tween target, so they are left alone on frames that start a new tween.
				UnityEngine.ParticleSystem.EmissionModule emission = this.particleReadyToLevelEffect.emission;
				emission.enabled = Pelsara.MTF.General.Singleton<Pelsara.MTF.Player.PlayerData>.Instance.IsReadyToLevel;
			}
		}
		
		private void OnTweenUpdate(float value)
		{
			this.progressImage.fillAmount = value;
			this.SetCapPosition(this.endCap, value);
		}
		
		/// <summary>
		/// Places a cap on a circle of radius capsRadius, clockwise from the top: value 0.25 gives
		/// an angle of 90 and the position (capsRadius, 0), and z is kept.
		/// </summary>
		private void SetCapPosition(UnityEngine.RectTransform cap, float value)
		{
			float angle = 360f * value;
			UnityEngine.Vector3 newPosition = cap.transform.localPosition;
			newPosition.x = this.capsRadius * UnityEngine.Mathf.Sin(angle * UnityEngine.Mathf.Deg2Rad);
			newPosition.y = this.capsRadius * UnityEngine.Mathf.Cos(angle * UnityEngine.Mathf.Deg2Rad);
			cap.transform.localPosition = newPosition;
		}
	}
}
