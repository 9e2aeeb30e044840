/*
 * Album page that places moment entries into fixed slot transforms. Each new entry goes into the
 * first empty slot with a random scale and tilt. A moment can also be scaled from three times its
 * size down to normal over one second and awaited by the caller.
 */
namespace Pelsara.MTF.UI.PhotoAlbum
{
	using System.Collections;
	using DG.Tweening;
	using Generic;
	using Pelsara.MTF.Memories;
	using UnityEngine;

	public class AlbumMemorableMomentGUIs : ItemDictionaryGUI<MemorableMoment, AlbumMemorableMomentGUI>
	{
		[SerializeField]
		private Transform[] slots;
		[SerializeField]
		private float scaleRandomness = 0.2f;
		[SerializeField]
		private float rotationRandomness = 10.0f;

		private void OnValidate()
		{
			// Rebuilds the slot list from this transform's children whenever the component is
			// validated in the editor, so the slots follow the hierarchy.
			slots = transform.GetChildren();
		}

		protected override void SetItemParent(AlbumMemorableMomentGUI item)
		{
			Transform slotToUse = GetFreeSlot();
			item.transform.SetParent(slotToUse);
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = GetRandomScale();
			item.transform.localEulerAngles = GetRandomRotation();
		}

		private Vector3 GetRandomRotation()
		{
			return new Vector3(0, 0, Random.Range(-rotationRandomness, rotationRandomness));
		}

		private Vector3 GetRandomScale()
		{
			// With the default 0.2 the scale falls between 0.8 and 1.2, applied equally on all
			// three axes.
			float scale = Random.Range(1 - scaleRandomness, 1 + scaleRandomness);
			return new Vector3(scale, scale, scale);
		}

		private Transform GetFreeSlot()
		{
			for (int i = 0; i < slots.Length; i++)
			{
				if (slots[i].childCount == 0)
				{
					return slots[i];
				}
			}

			return null;
		}

		public IEnumerator ScaleInPhotoMomentEnumerator(MemorableMoment moment)
		{
			if (!items.ContainsKey(moment))
			{
				Debug.LogErrorFormat("Moment '{0}' not on page?", moment);
				yield break;
			}

			items[moment].transform.localScale = new Vector3(3, 3, 3);

			yield return
				items[moment].transform.DOScale(Vector3.one, 1.0f).WaitForCompletionEnumerator();
		}

		public void AnimateIn(AlbumMemorableMomentGUI item)
		{
			AnimateIn(item, 0);
		}
	}
}
