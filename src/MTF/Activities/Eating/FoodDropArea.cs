/*
 * Marker component: food dropped over any collider under it gets eaten.
 */
using UnityEngine;

namespace Pelsara.MTF.Activities.Eating
{
	[RequireComponent(typeof(Collider))]
	public class FoodDropArea : MonoBehaviour
	{
	}
}
