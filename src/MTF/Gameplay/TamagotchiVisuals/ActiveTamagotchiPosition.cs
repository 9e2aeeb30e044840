/*
 * Marks scene spots where the single shared ActiveTamagotchiVisual can stand, keeping only one
 * spot active at a time. Each instance joins a static list in Awake and leaves it in OnDestroy.
 * Enabling a spot reparents the visual under it and deactivates every other registered spot. The
 * spot's local position is its first recorded position plus an optional per-kind offset,
 * recomputed on enable and after each evolution.
 */
using UnityEngine;
using System.Collections.Generic;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Items.Costumes;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay.Tamatown;
using Pelsara.MTF.Tools;

namespace Pelsara.MTF.Gameplay.TamagotchiVisuals
{
    [DependsOn(typeof(ActiveTamagotchi))]
	public class ActiveTamagotchiPosition : MonoBehaviour
	{
		/// <summary>
		/// Returns the first registered spot whose GameObject is active in the hierarchy, or null
		/// when none is.
		/// </summary>
		public static ActiveTamagotchiPosition CurrentActive
		{
			get
			{
				for (int i = 0; i < allActiveTamagotchiPositions.Count; i++)
				{
					if (allActiveTamagotchiPositions[i].gameObject.activeInHierarchy)
					{
						return allActiveTamagotchiPositions[i];
					}
				}

				return null;
			}
		}

		public ActiveTamagotchiVisual Visual => ActiveTamagotchiVisual.Instance;

		static readonly List<ActiveTamagotchiPosition> allActiveTamagotchiPositions = new List<ActiveTamagotchiPosition>();
		[SerializeField] private bool resetAnimationOnEnable = true;
		[SerializeField] private List<TamagotchiSpecificSetting> tamagotchiSpecificSettings = new List<TamagotchiSpecificSetting>();

		bool initializedOriginalPosition;
		Vector3 originalPosition;

		GameObject previewInstance;

		private void Awake()
		{
			// Registration lasts until OnDestroy, so disabled spots stay in the list and can be
			// switched off by another spot.
			allActiveTamagotchiPositions.Add(this);

			Events.Game.Evolution.OnEvolved += OnEvolved;
		}

		private void OnEvolved(TamagotchiID from, TamagotchiID to)
		{
			UpdatePositionOffset();
		}

		private void OnEnable()
		{
			if (ActiveTamagotchiVisual.Instance == null)
			{
				return;
			}

			// The visual is reparented keeping its local values rather than its world position, so
			// it follows this spot's transform.
			ActiveTamagotchiVisual.Instance.transform.SetParent(transform, worldPositionStays: false);
			ActiveTamagotchiVisual.Instance.ResetTransform();
			ActiveTamagotchiVisual.Instance.gameObject.SetActive(true);

			// Switching off every other registered spot keeps a single active spot, which
			// CurrentActive relies on.
			for (int i = 0; i < allActiveTamagotchiPositions.Count; i++)
			{
				ActiveTamagotchiPosition position = allActiveTamagotchiPositions[i];
				if (position != this)
				{
					position.gameObject.SetActive(false);
				}
			}

			if (resetAnimationOnEnable)
			{
				ActiveTamagotchiVisual.Instance.ResetAnimator();
			}

			UpdatePositionOffset();
		}

		public void UpdatePositionOffset()
		{
			// The first call captures the authored local position as the base, so offsets never
			// stack. For example, a base of (0,1,0) with an offset of (0.5,0,0) stays at (0.5,1,0)
			// however often this runs.
			if (!initializedOriginalPosition)
			{
				originalPosition = transform.localPosition;

				initializedOriginalPosition = true;
			}

			// Kinds without an entry get a zero offset, and if a kind has several entries the
			// first one wins.
			TamagotchiSpecificSetting settings = GetTamagotchiSpecificSetting(Singleton<ActiveTamagotchi>.Instance.TamagotchiID);
			Vector3 positionOffset = Vector3.zero;
			if (settings != null)
			{
				positionOffset = settings.positionOffset;
			}

			transform.localPosition = originalPosition + positionOffset;
		}

		private TamagotchiSpecificSetting GetTamagotchiSpecificSetting(TamagotchiID instanceTamagotchiID)
		{
			for (int i = 0; i < tamagotchiSpecificSettings.Count; i++)
			{
				TamagotchiSpecificSetting settings = tamagotchiSpecificSettings[i];
				if (settings.tamagotchi == instanceTamagotchiID)
				{
					return settings;
				}
			}

			return null;
		}

		public void SetOnCenterOfScreen()
		{
			ActiveTamagotchiPath path = gameObject.GetComponentInParent<ActiveTamagotchiPath>();
			if (path == null)
			{
				Debug.LogError("Cannot put tamagotchi in center of screen because it is not on a path");
				return;
			}

			path.SetTamagotchiInCenterOfScreen();
		}

		protected void OnDestroy()
		{
			Events.Game.Evolution.OnEvolved -= OnEvolved;
			allActiveTamagotchiPositions.Remove(this);
		}

		private void OnDrawGizmos()
		{
			GameObject prefab;

			// Outside play mode, the Mametchi prefab is drawn as a fixed preview; in play mode,
			// the active kind's prefab is drawn.
			if (!Application.isPlaying)
			{
				prefab = CostumeItem.None.GetPrefab(TamagotchiID.Mametchi);
			}
			else
			{
				prefab = CostumeItem.None.GetPrefab(Singleton<ActiveTamagotchi>.Instance.TamagotchiID);
			}

			if (prefab == null)
			{
				return;
			}

			GizmoUtility.DrawPrefab(transform, prefab, Color.yellow, Vector3.zero);
		}

		[System.Serializable]
		private class TamagotchiSpecificSetting
		{
			[SerializeField] public TamagotchiID tamagotchi;
			[SerializeField] public Vector3 positionOffset;
		}
	}
}
