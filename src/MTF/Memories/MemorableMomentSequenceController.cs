/*
 * Runs a timeline sequence that replays a town memorable moment. Setup spawns the main tamagotchi
 * and its friends from the pool, binds them in order to the TamagotchiInSequence binders, hides
 * the placed town item and moves the sequence onto that item's position and rotation. It also
 * switches a new-moment glow on child materials. HideTamasToPoofAppear and PoofAppearTamas work as
 * a pair: the first hides every spawned renderer and pauses, storing restore data that the second
 * uses to show them again with a poof. ClearAndDestroy returns the spawned tamagotchis to the pool
 * and destroys the sequence object.
 */
using System.Collections.Generic;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Environments;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.Items.Town;
using Pelsara.MTF.Player;
using Pelsara.MTF.Timelines;
using Pelsara.MTF.Visuals;
using Pelsara.Pooling;
using UnityEngine;
using UnityEngine.Timeline;

namespace Pelsara.MTF.Memories
{
	public class MemorableMomentSequenceController : SequenceController<MemorableMomentSequenceController.SetupData>
	{
		public class SetupData
		{
			private TamaTownMemorableMoment moment;
			private GameObject townItem;

			public SetupData(TamaTownMemorableMoment moment, GameObject townItem)
			{
				this.moment = moment;
				this.townItem = townItem;
			}

			public TamaTownMemorableMoment Moment
			{
				get { return moment; }
			}

			public GameObject TownItem
			{
				get { return townItem; }
			}
		}

		private class HideRestoreData
		{
			public Animator Animator;
			public Renderer[] Renderers;
			public AnimatorCullingMode CullingMode;
		}
		
		private const string NEW_MOMENT_SHADER_PROPERTY = "_NewMoment";

		[Header("Editor testing")]
		[SerializeField]
		private TamaTownMemorableMoment editorTamaTownMemorableMoment;

		protected override bool UseTamagotchiBindersInEditor
		{
			get { return false; }
		}

		/// <summary>
		/// Editor preview: binder 0 gets the moment's main tamagotchi and binders 1 to n get the
		/// friends in list order. At least one binder is needed per involved tamagotchi, so two
		/// friends need three binders.
		/// </summary>
		protected override void TestInternal()
		{
			if (editorTamaTownMemorableMoment == null)
			{
				Debug.LogError("Please set a memorable moment");
				return;
			}

			TamagotchiID mainTamagotchiID = editorTamaTownMemorableMoment.TamagotchiID;
			List<TamagotchiID> friendsTamagotchiIDs = editorTamaTownMemorableMoment.FriendIDs;

			if (Binders.Count < 1 + friendsTamagotchiIDs.Count)
			{
				Debug.LogErrorFormat(gameObject, "Not enough '{0}' components ({1}) for moment ({2})", typeof(TamagotchiInSequence).Name, Binders.Count, 1 + friendsTamagotchiIDs.Count);
				return;
			}

			IList<TamagotchiInSequence> tamas = GetBindersByType<TamagotchiInSequence>();
			tamas[0].TestInEditorWithTamagotchi(mainTamagotchiID);
			if (friendsTamagotchiIDs != null)
			{
				for (int i = 0; i < friendsTamagotchiIDs.Count; i++) {
					tamas[i + 1].TestInEditorWithTamagotchi(friendsTamagotchiIDs[i]);
				}
			}
		}

		/// <summary>
		/// Logs an error and stops before anything is spawned when there are fewer binders than the
		/// main tamagotchi plus its friends.
		/// </summary>
		public override void Setup(SetupData setupData)
		{
			if (Binders.Count < 1 + setupData.Moment.FriendIDs.Count)
			{
				Debug.LogErrorFormat(gameObject, "Not enough '{0}' components ({1}) for moment ({2})", typeof(TamagotchiInSequence).Name, Binders.Count, 1 + setupData.Moment.FriendIDs.Count);
				return;
			}
			
			SpawnMainTama(setupData.Moment.TamagotchiID);
			SpawnFriends(setupData.Moment.FriendIDs);
			// Clearing the cache makes SetGlowOnMaterials rescan the children, so the renderers of
			// the tamagotchis just spawned are included.
			allChildRenderers.Clear();
			
			IList<TamagotchiInSequence> tamas = GetBindersByType<TamagotchiInSequence>();
			tamas[0].Setup(mainTamaGO);
			// The town item is hidden while the sequence plays in its place;
			// TamaTownMemorableMoment.HideSequence turns it back on.
			setupData.TownItem.SetActive(false);
			for (int i = 0; i < friendGOs.Count; i++) {
				tamas[i + 1].Setup(friendGOs[i]);
			}

			transform.position = setupData.TownItem.transform.position;
			transform.rotation = setupData.TownItem.transform.rotation;
			
			// The glow stays on only while the moment is not yet complete.
			SetGlowOnMaterials(!setupData.Moment.IsComplete);
		}
		
		/// <summary>
		/// When the moment's main tamagotchi is the active one, the prefab is taken from the active
		/// tamagotchi itself; otherwise it comes from the player's unlocked tamagotchi. Audio is
		/// disabled on the spawned instance.
		/// </summary>
		private void SpawnMainTama(TamagotchiID tamagotchiID)
		{
			ITamagotchiWithCostume tamagotchiWithCostume;
			if (ActiveTamagotchi.Instance.TamagotchiID == tamagotchiID)
			{
				tamagotchiWithCostume = ActiveTamagotchi.Instance;
			}
			else
			{
				tamagotchiWithCostume = PlayerData.Instance.GetUnlockedTamagotchi(tamagotchiID);
			}
			
			mainTamaGO = SimplePool.Spawn(tamagotchiWithCostume.GetPrefab(), transform);
			mainTamaGO.GetComponent<TamagotchiBehaviour>().SetAllowAudio(false);
			mainTamaGO.transform.ResetLocal();
		}
		
		private void SpawnFriends(List<TamagotchiID> tamagotchiIDs)
		{
			for (int i = 0; i < tamagotchiIDs.Count; i++) {
				GameObject friendGO = SimplePool.Spawn(PlayerData.Instance.GetUnlockedTamagotchi(tamagotchiIDs[i]).GetPrefab(), transform);
				friendGO.transform.ResetLocal();
				friendGO.GetComponent<TamagotchiBehaviour>().SetAllowAudio(false);
				
				friendGOs.Add(friendGO);
			}
		}
		
		/// <summary>
		/// friendsRestoreData is filled by HideTamasToPoofAppear and read by PoofAppearTamas; entry
		/// i belongs to friendGOs entry i.
		/// </summary>
		private GameObject mainTamaGO;
		private HideRestoreData mainTamaRestoreData;

		private List<HideRestoreData> friendsRestoreData;
		private List<GameObject> friendGOs = new List<GameObject>();
		private List<Renderer> allChildRenderers = new List<Renderer>();
		
		/// <summary>
		/// Renderers are collected once and then cached. The shader float is set to 1 when enabled
		/// and 0 otherwise, and materials without the property are skipped. Reading
		/// Renderer.material gives each renderer its own material instance.
		/// </summary>
		private void SetGlowOnMaterials(bool enabled)
		{
			if (allChildRenderers.Count == 0)
			{
				gameObject.GetComponentsInChildren(allChildRenderers);
			}
			
			for (int i = 0; i < allChildRenderers.Count; i++)
			{
				Renderer allChildRenderer = allChildRenderers[i];
				if (allChildRenderer.material.HasProperty(NEW_MOMENT_SHADER_PROPERTY))
				{
					allChildRenderer.material.SetFloat(NEW_MOMENT_SHADER_PROPERTY, !enabled ? 0 : 1);
				}
			}
		}

		public void OnMomentTriggered()
		{
			SetGlowOnMaterials(false);
		}

		/// <summary>
		/// The tamagotchis are despawned before Destroy runs because they are spawned as children
		/// of this transform and would otherwise be destroyed along with it.
		/// </summary>
		public void ClearAndDestroy()
		{
			SimplePool.Despawn(mainTamaGO);
			mainTamaGO = null;

			for (int i = 0; i < friendGOs.Count; i++) {
				SimplePool.Despawn(friendGOs[i]);
			}
			friendGOs.Clear();
			
			Destroy(gameObject);
		}

		public void HideTamasToPoofAppear()
		{
			mainTamaRestoreData = new HideRestoreData();
			HideTama(mainTamaGO, mainTamaRestoreData);
			friendsRestoreData = new List<HideRestoreData>();
			for (int i = 0; i < friendGOs.Count; i++)
			{
				HideRestoreData restoreData = new HideRestoreData();
				friendsRestoreData.Add(restoreData);
				HideTama(friendGOs[i], restoreData);
			}
			
			Pause();
		}

		/// <summary>
		/// Culling is forced to AlwaysAnimate so the animator keeps advancing while the renderers
		/// are off; the original mode is saved for ShowTama. The animator search includes inactive
		/// objects, but the renderer search does not.
		/// </summary>
		private void HideTama(GameObject tamaGO, HideRestoreData restoreData)
		{
			restoreData.Animator = tamaGO.GetComponentInChildren<Animator>(true);
			restoreData.CullingMode = restoreData.Animator.cullingMode;
			restoreData.Animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
			
			restoreData.Renderers = tamaGO.GetComponentsInChildren<Renderer>();

			for (int i = 0; i < restoreData.Renderers.Length; i++)
			{
				restoreData.Renderers[i].enabled = false;
			}
		}

		/// <summary>
		/// Must follow HideTamasToPoofAppear, because it reads the restore data that call creates.
		/// It resumes the paused timeline, spawns a poof at each hip bone and re-enables the
		/// renderers.
		/// </summary>
		public void PoofAppearTamas()
		{
			Resume();
			
			Poof.SpawnOn(mainTamaGO.GetComponent<LinkingBoneTransforms>().GetBoneTransform(Bone.Hip), Vector3.zero);
			ShowTama(mainTamaGO, mainTamaRestoreData);
			for (int i = 0; i < friendGOs.Count; i++)
			{
				Poof.SpawnOn(friendGOs[i].GetComponent<LinkingBoneTransforms>().GetBoneTransform(Bone.Hip), Vector3.zero);
				ShowTama(friendGOs[i], friendsRestoreData[i]);
			}
			
			friendsRestoreData.Clear();
			mainTamaRestoreData = null;
			friendsRestoreData = null;
		}

		private void ShowTama(GameObject tamaGO, HideRestoreData restoreData)
		{
			restoreData.Animator.cullingMode = restoreData.CullingMode;

			for (int i = 0; i < restoreData.Renderers.Length; i++)
			{
				restoreData.Renderers[i].enabled = true;
			}
		}
	}
}
