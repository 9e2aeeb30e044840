using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Pelsara.Pooling;
using Pelsara.MTF.General;
using Pelsara.MTF.Activities.Eating.Visuals;
using Pelsara.MTF.Gameplay.Food;

namespace Pelsara.Activities.Eating
{
	/// <summary>
	/// Singleton that lays out the food plates of the feeding screen on a fixed row of positions
	/// and rotates them as a carousel.
	/// </summary>
	public class EatingArea : SingletonBehaviour<EatingArea>
	{
		public List<PlateData> FoodPlates {get{ return foodPlates; }}

		private const float MOVE_DURATION = 0.15f;

		[SerializeField]
		private Plate platePrefab;
		[SerializeField]
		private Transform foodDragPlaneOrigin;
		private Plane dragPlane;
		[SerializeField]
		private Transform plateSpawnOrigin;
		private int leftmostPlateIndex;
		[SerializeField]
		private PlatePosition[] platePositions = new PlatePosition[5];
		private readonly List<PlateData> foodPlates = new List<PlateData>();

		public class PlateData
		{
			public readonly Plate plate;
			public int currentPositionIndex;
			public int previousPositionIndex;

			public PlateData(Plate newPlate)
			{
				this.plate = newPlate;
			}
		}

		[System.Serializable]
		private class PlatePosition
		{
			[SerializeField]
			public Vector3 position;
			[SerializeField]
			public bool visible;

			public int currentPlateIndex;
		}

		protected override void Awake()
		{
			base.Awake();
			WaitForDependencies(Initialize);
		}

		public void GoToPreviousPlate()
		{
			// Rotates left: plate 0 moves to the end and every other plate shifts down one index,
			// so with plates A,B,C the order becomes B,C,A. An empty list throws here.
			var firstPlate = foodPlates[0];

			for(var countDown = 0; countDown < foodPlates.Count-1; ++countDown)
			{
				foodPlates[countDown] = foodPlates[countDown + 1];
			}

			foodPlates[foodPlates.Count-1] = firstPlate;

			SetPlateVisibilityAnimated();
		}

		public void GoToNextPlate()
		{
			// Rotates right: the last plate moves to index 0, so A,B,C becomes C,A,B. An empty
			// list throws on Last().
			var lastPlate = foodPlates.Last();

			for(var countDown = foodPlates.Count-1; countDown > 0; --countDown)
			{
				foodPlates[countDown] = foodPlates[countDown-1];
			}

			foodPlates[0] = lastPlate;

			SetPlateVisibilityAnimated();
		}

		private void UpdateVisiblePlateIndices()
		{
			//this is only used when there is less plates then there is positions
			var platePositionOffset = 0;
			// With five positions, three or fewer plates skip position 0 and fill the inner slots
			// 1..3, so the row stays centred.
			if(foodPlates.Count <= platePositions.Length - 2)
			{
				//skip the first position when there are fewer plates than inner positions
				platePositionOffset = 1;
			}

			//update the plate indices and visibilty
			for(var plateIndex = 0; plateIndex < foodPlates.Count; ++plateIndex)
			{
				var plateData = foodPlates[plateIndex];

				//update the previous index to match the current index
				plateData.previousPositionIndex = plateData.currentPositionIndex;

				if(plateIndex < platePositions.Length)
				{
					// Plates beyond the number of positions get -1 and are animated out of view.
					plateData.currentPositionIndex = plateIndex + platePositionOffset;
				}
				else
				{
					//hide the plate that did not get a positionholder
					plateData.currentPositionIndex = -1;
				}
			}

			// This pass only feeds GetPlatePositionIndex, which the instant layout uses; the
			// animated layout reads currentPositionIndex instead.
			if(foodPlates.Count <= platePositions.Length - 2)
			{
				//hide the ones at the start and end
				platePositions.First().currentPlateIndex = -1;
				platePositions.Last().currentPlateIndex = -1;

				//set the in between visible ones to the plate indices
				for(var positionIndex = 1; positionIndex < platePositions.Length - 1; ++positionIndex)
				{
					platePositions[positionIndex].currentPlateIndex = positionIndex - 1;
				}
			}
			else
			{
				//update the platepositions visibility
				for(var positionIndex = 0; positionIndex < platePositions.Length; ++positionIndex)
				{
					var platePosition = platePositions[positionIndex];
					if(positionIndex < foodPlates.Count)
					{
						platePosition.currentPlateIndex = positionIndex;
					}
					else
					{
						platePosition.currentPlateIndex = -1;
					}
				}
			}
		}

		/// <summary>
		/// Returns the first position holding the given plate index, or -1 when none does.
		/// </summary>
		private int GetPlatePositionIndex(int queryPlateIndex)
		{
			for(var index = 0; index < platePositions.Length; ++index)
			{
				if(platePositions[index].currentPlateIndex == queryPlateIndex)
				{
					return index;
				}
			}

			return -1;
		}

		private PlatePosition GetPlatePosition(int queryPlateIndex)
		{
			var positionIndex = GetPlatePositionIndex(queryPlateIndex);

			if(positionIndex < 0)
			{
				return null;
			}
			
			return platePositions[positionIndex];
		}

		private void SetPlateVisibilityAnimated()
		{
			UpdateVisiblePlateIndices();

			//set visibility of the plates asuming the index is at the leftmost visible position
			for(var plateIndex = 0; plateIndex < foodPlates.Count; ++plateIndex)
			{
				var plateData = foodPlates[plateIndex];

				var platePositionIndex = plateData.currentPositionIndex;

				if(platePositionIndex < 0)
				{
					plateData.plate.StartVisibleAnimation(false, MOVE_DURATION);
					continue;
				}

				var previousPositionIndex = plateData.previousPositionIndex;

				// A plate that had no position, or that wraps from one end of the row to the
				// other, gets its start or end index remapped so the tween runs through the outer
				// slot.
				SanitizePlatePositionIndices(ref previousPositionIndex, ref platePositionIndex);

				var position = platePositions[platePositionIndex];
				var previousPosition = platePositions[previousPositionIndex];

				// The plate tweens from its previous slot to its new one and takes the new slot's
				// visibility.
				plateData.plate.StartVisibleAnimation(previousPosition.position, position.position, position.visible, MOVE_DURATION);
			}
		}

		private void SanitizePlatePositionIndices(ref int previousPositionIndex, ref int platePositionIndex)
		{
			var lastPositionIndex = platePositions.Length - 1;
			var secondToLastPositionIndex = platePositions.Length - 2;

			// A plate coming from no position starts just off the side nearer its new slot: -1
			// clamps to 0 for targets below 2, and 0 otherwise for any previous value of -1
			// becomes 0 after adding one and clamping.
			if(previousPositionIndex < 0)
			{
				if(platePositionIndex < 2)
				{
					previousPositionIndex -= 1;
				}
				else
				{
					previousPositionIndex += 1;
				}

				previousPositionIndex = Mathf.Clamp(previousPositionIndex, 0, lastPositionIndex);
			}

			// These four checks run in order and each can undo an earlier one, so reordering them
			// changes which sweep direction a wrapping plate takes.
			if(previousPositionIndex == 0 && platePositionIndex != 1)
			{
				//converts the indices so the movement does do a big sweep to the right
				previousPositionIndex = lastPositionIndex;
			}

			if(previousPositionIndex == lastPositionIndex && platePositionIndex != secondToLastPositionIndex)
			{
				//converts the indices so the movement does do a big sweep to the left
				previousPositionIndex = 0;
			}

			if(platePositionIndex == lastPositionIndex && previousPositionIndex == 1)
			{
				//converts the indices so the movement does do a big sweep to the right
				platePositionIndex = 0;
			}

			if(platePositionIndex == 0 && previousPositionIndex == secondToLastPositionIndex)
			{
				//converts the indices so the movement does do a big sweep to the left
				platePositionIndex = lastPositionIndex;
			}
		}

		/// <summary>
		/// Places every plate at once, with no tween, and disables plates that have no position.
		/// </summary>
		private void SetPlateVisibilityInstant()
		{
			UpdateVisiblePlateIndices();
			
			//set visibility of the plates asuming the index is at the leftmost visible position
			for(var plateIndex = 0; plateIndex < foodPlates.Count; ++plateIndex)
			{
				var plateData = foodPlates[plateIndex];

				var platePosition = GetPlatePosition(plateIndex);

				if(platePosition == null)
				{
					plateData.plate.gameObject.SetActive(false);
					continue;
				}

				plateData.plate.transform.localPosition = platePosition.position;
				plateData.plate.gameObject.SetActive(platePosition.visible);
			}
		}

		private void Initialize()
		{
			this.dragPlane = new Plane();
			dragPlane.SetNormalAndPosition(foodDragPlaneOrigin.forward, foodDragPlaneOrigin.position);
		}
		
#region Plates
		/// <summary>
		/// Rebuilds all plates: despawns the old ones, spawns one per owned food, then pads with
		/// empty plates.
		/// </summary>
		public void UpdatePlates()
		{
			//if there are already plates in the foodPlates list then remove them
			if(foodPlates.Count > 0)
			{
				RemovePlates();
			}

			//add a plate for every owned food
			var allFoodItems = FoodItem.Values;

			for(var index = 0; index < allFoodItems.Count; ++index)
			{
				var foodItem = allFoodItems[index];
				if(foodItem.IsOwned == false)
				{
					continue;
				}

				// Plates come from a pool, so RemovePlates has to unsubscribe OnEaten before
				// despawning or a reused plate would raise it twice.
				var plate = SimplePool.Spawn(platePrefab, plateSpawnOrigin);

				plate.Initialize(dragPlane);
				plate.AddFoodItem(foodItem);

				foodPlates.Add(new PlateData(plate));
			}

			//fill up with empty plates until there is atleast 3
			while(foodPlates.Count < 3)
			{
				var plate = SimplePool.Spawn(platePrefab, plateSpawnOrigin);
				plate.Initialize(dragPlane);

				if(foodPlates.Count % 2 == 0)
				{
					foodPlates.Add(new PlateData(plate));
				}
				else
				{
					foodPlates.Insert(0, new PlateData(plate));
				}
			}

			// This only moves the index used by RemovePlate; the layout code never reads it.
			leftmostPlateIndex = foodPlates.Count - 1;

			for(var index = 0; index < foodPlates.Count; ++index)
			{
				foodPlates[index].plate.OnEatenEvent += OnEaten;
			}
			
			//place the plates in the correct places
			SetPlateVisibilityInstant();
		}

		/// <summary>
		/// Only an emptied plate is removed, and only when more than three remain, so the carousel
		/// never drops below three plates.
		/// </summary>
		private void OnEaten(Plate plate)
		{
			//if there is food on the plate leave it be
			if(plate.FoodItem != null)
			{
				return;
			}
			
			//if there are more plates then the visible plates remove it so there are endless plates
			if(foodPlates.Count > 3)
			{
				HideAndRemovePlate(plate);
			}
		}

		private void HideAndRemovePlate(Plate plate)
		{
			// The plate leaves the list only after its remove animation finishes, so the other
			// plates rearrange after it is gone.
			plate.StartRemoveAnimation(MOVE_DURATION, () => RemovePlate(plate));
		}

		private void RemovePlate(Plate plate)
		{
			//find the index of the plate
			var plateIndex = foodPlates.IndexOf(FindPlateData(plate));

			//if the index is left of the left most index the whole list needs to shift
			if(leftmostPlateIndex > plateIndex)
			{
				leftmostPlateIndex--;
			}

			//remove the plate from the list
			foodPlates.RemoveAt(plateIndex);

			SetPlateVisibilityAnimated();
		}

		private PlateData FindPlateData(Plate plate)
		{
			for(var index = 0; index < foodPlates.Count; ++index)
			{
				var plateData = foodPlates[index];

				if(plate == plateData.plate)
				{
					return plateData;
				}
			}

			return null;
		}

		public void RemovePlates()
		{
			// Iterates backwards while despawning; the list is cleared as a whole afterwards.
			for(var index = foodPlates.Count-1; index >= 0; --index)
			{
				foodPlates[index].plate.OnEatenEvent -= OnEaten;
				SimplePool.Despawn(foodPlates[index].plate);
			}

			foodPlates.Clear();
		}
#endregion Plates

		private void OnDrawGizmos()
		{
			if(platePrefab == null)
			{
				return;
			}

			// Draws each configured position as a wire plate in the editor, white when visible and
			// grey when hidden.
			var plateMesh = platePrefab.GetComponentInChildren<MeshFilter>().sharedMesh;

			Gizmos.matrix = transform.localToWorldMatrix;
			Gizmos.color = Color.white;

			for(var index = 0; index < platePositions.Length; ++index)
			{
				Gizmos.color = platePositions[index].visible ? Color.white : Color.gray;
				Gizmos.DrawWireMesh(plateMesh, platePositions[index].position);
			}
		}
	}
}
