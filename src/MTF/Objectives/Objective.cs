/*
 * Base class for goals that count progress toward a required total and notify listeners.
 * Subclasses supply the counts, text, icon and game-event wiring. Initialize creates the progress
 * event, registers with the tweak panel in builds that have one, and re-subscribes the subclass
 * handlers; Release undoes all three. ReportProgress latches completion and dispatches to
 * OnProgressEvent subscribers. Deserialization calls Initialize so restored objectives listen
 * again.
 */
using System;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.TweakPanel;
using Pelsara.MTF.Tools.TypesToEnums;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.Objectives
{
	[TweakableClass("Objectives"), GenerateEnumForType]
	public abstract class Objective : ISerializationCallbackReceiver, IStateful<ObjectiveState>
	{
		/// <summary>
		/// Once set by ReportProgress, this latch makes IsComplete, Progress and State report the
		/// objective as done whatever the counts say.
		/// </summary>
		[SerializeField]
		private bool isCompleted;

		[SerializeField, TweakableField(TweakFlag.ReadOnly)]
		private ObjectiveSource objectiveSource;

		private Events.Event<Objective> onProgressEvent;

		[TweakableField]
		public abstract int CurrentCount { get; }

		[TweakableField]
		public abstract int RequiredCount { get; }

		[TweakableField]
		public abstract string Description { get; }

		public abstract string AnalyticsName { get; }

		public abstract ILoadableTexture GUITexture { get; }

		protected Objective(ObjectiveRecord record)
		{
		}

		public ObjectiveSource ObjectiveSource
		{
			get { return objectiveSource; }
		}

		public event Action<Objective> OnProgressEvent
		{
			add { onProgressEvent += value; }
			remove { onProgressEvent -= value; }
		}

		[TweakableField]
		public bool IsComplete
		{
			get
			{
				if(isCompleted)
				{
					return true;
				}

				return CurrentCount >= RequiredCount;
			}
		}

		public float Progress
		{
			get
			{
				if(isCompleted)
				{
					return 1f;
				}

				// For example, 3 of 4 gives 0.75; a counter that overshoots its target yields a
				// value above 1.
				return (float)CurrentCount / (float)RequiredCount;
			}
		}

		public ObjectiveState State
		{
			get
			{
				if(IsComplete)
				{
					return ObjectiveState.Complete;
				}

				return ObjectiveState.InProgress;
			}
		}

		public void Initialize()
		{
			onProgressEvent = new Events.Event<Objective>(this);

			if(TweakPanel.BuildHasTweakPanel)
			{
				TweakPanel.UnregisterTweakableObject(this);
				TweakPanel.RegisterTweakableObject(this);
			}

			// Unsubscribing first keeps a repeated Initialize from adding the handlers twice.
			UnsubscribeFromEvents();
			SubscribeToEvents();
		}

		public void Release()
		{
			if(onProgressEvent != null)
			{
				onProgressEvent.Clear();
			}

			UnsubscribeFromEvents();

			if(TweakPanel.BuildHasTweakPanel)
			{
				TweakPanel.UnregisterTweakableObject(this);
			}
		}

		[TweakAction]
		public void CheatCompletion()
		{
			CheatComplete();
			ReportProgress(true);
		}

		protected virtual void CheatComplete()
		{
		}

		protected void ReportProgress(bool complete = false)
		{
			if(isCompleted)
			{
				return;
			}

			// The forced flag from CheatCompletion completes the objective even when the counts
			// fall short. After the call that sets the latch has dispatched, further calls return
			// early without dispatching.
			isCompleted = complete || IsComplete;
			onProgressEvent.Dispatch(this);
		}

		protected abstract void SubscribeToEvents();
		protected abstract void UnsubscribeFromEvents();

		void ISerializationCallbackReceiver.OnBeforeSerialize()
		{
		}

		void ISerializationCallbackReceiver.OnAfterDeserialize()
		{
			Initialize();
		}

		public void SetObjectiveSource(ObjectiveSource objectiveSource)
		{
			this.objectiveSource = objectiveSource;
		}
	}
}
