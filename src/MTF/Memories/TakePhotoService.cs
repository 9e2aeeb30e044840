/*
 * Service that runs the photo flow for a memorable moment. It puts the game into the in-sequence
 * state and opens the take-photo window. When a photo is taken it flashes white, then shows a
 * new-photo window for an incomplete moment or a replace-photo window for a completed one.
 * Accepting a first photo marks the moment complete and opens the album on it. Every ending path
 * runs PhotoFlowFinished, which leaves the in-sequence state and calls the caller's callback once.
 */
using System;
using DG.Tweening;
using Pelsara.Framework.Services;
using Pelsara.MTF.General;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.Tools.Debugging;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Memories;
using Pelsara.MTF.UI.PhotoAlbum;
using UnityEngine;

namespace Pelsara.MTF.Memories
{
	[ServiceInterface]
	public class TakePhotoService : AutoRegisterService<TakePhotoService>
	{
		private MemorableMoment memorableMoment;
		private Action<MemorableMoment> onFinishedCallback;
		private Texture2D newPhotoTexture;
		
		/// <summary>
		/// Stores the moment and callback in fields that every later step reads, so a second call
		/// before the flow ends overwrites them.
		/// </summary>
		public void MakePhotoOf(MemorableMoment memorableMoment, Action<MemorableMoment> onFinishedCallback)
		{
			this.memorableMoment = memorableMoment;
			this.onFinishedCallback = onFinishedCallback;
			
			GameState.InSequence.Activate(this);
			
			TakeNewPhoto();
		}
		
		private void TakeNewPhoto()
		{
			TakePhotoWindow.Instance.Open(memorableMoment, OnTakePhotoWindowClosed);
		}
		
		private void OnTakePhotoWindowClosed(bool madePhoto, Texture2D photoTexture)
		{
			if (!madePhoto)
			{
				PhotoFlowFinished();
				return;
			}
			
			newPhotoTexture = photoTexture;
			
			// The flow fades to white over 0.1s and holds for 0.3s. It switches windows behind the
			// white screen and notifies the moment of the picture in both branches, then fades out
			// over 0.3s.
			Sequence sequence = DOTween.Sequence();
			sequence.Append(FullScreenFade.Instance.FadeIn(0.1f, Color.white, true));
			sequence.AppendInterval(0.3f);
			sequence.AppendCallback(() =>
			{
				if (!memorableMoment.IsComplete)
				{
					ShowNewPhoto();
				}
				else
				{
					ReplacePhotoWindow.Open(memorableMoment, newPhotoTexture, OnNewPhotoClicked, OnOldPhotoClicked);
				}

				memorableMoment.OnPictureTaken();
			});
			sequence.Append(FullScreenFade.Instance.FadeOut(0.3f));
		}
		
		private void ShowNewPhoto()
		{
			NewPhotoWindow.Open(memorableMoment, newPhotoTexture, OnAcceptPhotoClicked, OnRetryPhotoClicked);
		}

		private void OnNewPhotoClicked()
		{
			ShowNewPhoto();
		}

		private void OnOldPhotoClicked()
		{
			PhotoFlowFinished();
		}
		
		/// <summary>
		/// A completed moment reaches this through the replace window's new-photo choice; that path
		/// finishes the flow and closes the new-photo window itself.
		/// </summary>
		private void OnAcceptPhotoClicked()
		{
			if (!memorableMoment.IsComplete)
			{
				memorableMoment.SetComplete();

				PhotoAlbumPagesWindow.Instance.OpenShowingNewMoment(memorableMoment, OnRewardComplete);
			}
			else
			{
				PhotoFlowFinished();
				NewPhotoWindow.Close();
			}
		}

		/// <summary>
		/// Retrying notifies the moment and reopens the take-photo window without leaving the
		/// in-sequence state.
		/// </summary>
		private void OnRetryPhotoClicked()
		{
			memorableMoment.OnPhotoRetry();
			TakeNewPhoto();
		}

		private void OnRewardComplete()
		{
			PhotoFlowFinished();
		}

		private void PhotoFlowFinished()
		{
			GameState.InSequence.Deactivate(this);
			
			if (onFinishedCallback != null)
			{
				onFinishedCallback.Invoke(memorableMoment);
			}
			
			onFinishedCallback = null;
		}
	}
}
