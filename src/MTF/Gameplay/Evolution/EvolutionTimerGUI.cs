/*
 * Shows evolution progress on a button: each frame it fills an image with the active Tamagotchi's
 * evolution progress. When evolving becomes possible it loops a punch-scale tween to draw
 * attention, and it rewinds the tween when evolving stops being possible. The tween and click
 * listener are made in OnWindowInitialized, which Update relies on having run first.
 */
namespace Pelsara.MTF.Gameplay.Evolution
{
	using DG.Tweening;
	using MTF.General;
	using UI;
	using UI.Windows;
	using UnityEngine;
	using Framework.UserInterface;
	using UnityEngine.UI;
	using Framework.Services;

	[RequireComponent(typeof(Button))]
	public class EvolutionTimerGUI : MonoBehaviour, IOnWindowInitialized
	{
		[SerializeField]
		Image fillImage;

		[SerializeField]
		RectTransform scaleTransform;


		Button button;

		Sequence evolveReadySequence;

		bool drawingAttention;


		void IOnWindowInitialized.OnWindowInitialized( Window window )
		{
			CreateEvolveReadySequence();

			button = GetComponent<Button>();
			button.onClick.AddListener(OnButtonClick);
		}

		static void OnButtonClick()
		{
		}

		void CreateEvolveReadySequence()
		{
			// SetAutoKill(false) keeps the sequence alive after it ends so it can be restarted;
			// each loop is a 1 second punch then a 0.2 second pause, looping without end, and
			// Rewind leaves it at its start until DrawAttention runs.
			evolveReadySequence = DOTween.Sequence();
			evolveReadySequence.SetAutoKill(false);

			evolveReadySequence.Append(scaleTransform.DOPunchScale(Vector3.one * 0.2f, 1f, 6, 1f));
			evolveReadySequence.AppendInterval(0.2f);
			evolveReadySequence.SetLoops(-1);
			evolveReadySequence.Rewind();
		}

		void Update()
		{
			var evolutionData = Singleton<ActiveTamagotchi>.Instance.Evolution;

			fillImage.fillAmount = evolutionData.EvolutionProgress;

			bool canEvolveNow = Services.ActiveTamagotchi.Evolution.CanEvolve();

			// The drawingAttention flag makes this react only to changes, so Restart runs once
			// when evolving becomes possible instead of every frame.
			if (drawingAttention && !canEvolveNow)
				StopDrawAttention();

			if (!drawingAttention)
			{
				if (canEvolveNow)
					DrawAttention();
			}
		}

		void DrawAttention()
		{
			drawingAttention = true;

			evolveReadySequence.Complete();
			evolveReadySequence.Restart();
		}

		void StopDrawAttention()
		{
			drawingAttention = false;

			evolveReadySequence.Rewind();
		}
	}
}
