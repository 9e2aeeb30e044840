using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Memories;
using UnityEngine;

namespace Pelsara.MTF
{
	public static class Events
	{
		public abstract class EventBase
		{
			private static int totalEventsCreated;
			private static readonly Dictionary<object, List<EventBase>> eventContextToEvents = new Dictionary<object, List<EventBase>>();


			private int dispatchCount;
			private DateTime lastDispatch;

			public struct CallbackData
			{
#if UNITY_EDITOR
				public string name;
#endif
				public object target;
				public MethodInfo methodInfo;

				public CallbackData(object target, MethodInfo methodInfo)
				{
#if UNITY_EDITOR
					string name = null;

					Delegate d = target as Delegate;
					if (d != null)
					{
						var typeName = d.Method.DeclaringType != null ? d.Method.DeclaringType.ToString() : "(null)";
						name = $"{typeName}:{d.Method.ToString()}";
					}
					else
					{
						var m = target as MonoBehaviour;
						if (m != null) name = m.GetType().ToString();
					}

					this.name = name;
#endif

					this.target = target;
					this.methodInfo = methodInfo;
				}

				public bool IsTargetDestroyedOrDespawned => IsTargetDestroyed || IsTargetDespawned;

				private bool IsTargetDestroyed => target is UnityEngine.Object targetObject && targetObject.IsNotNull() && targetObject == null;

				private bool IsTargetDespawned => target is MonoBehaviour behaviour && behaviour != null && IsBehaviourDespawned(behaviour);

				private static bool IsBehaviourDespawned(MonoBehaviour monoBehaviour) => monoBehaviour.GetComponentInParent<Pooling.PoolMember>() is { } poolMember && poolMember != null && !poolMember.IsSpawned;
			}

			public abstract IList<CallbackData> Listeners { get; }
			public abstract int ListenerCount { get; }

			protected EventBase(object context = null)
			{
				totalEventsCreated++;

				if (context != null)
				{
					SetEventContext(context);
				}
			}

			public static Dictionary<object, List<EventBase>> GetEventContextToEvents() => eventContextToEvents;

			public static int TotalEventsCreated => totalEventsCreated;

			public abstract void Clear();

			private void SetEventContext(object context)
			{
			}

			public int DispatchCount => dispatchCount;

			public DateTime LastDispatch => lastDispatch;

			protected void OnDispatch()
			{
				++dispatchCount;
				lastDispatch = DateTime.UtcNow;
			}

			public bool HasDestroyedOrDespawnedListeners
			{
				get
				{
					IList<CallbackData> listeners = Listeners;
					for (int listenerIndex = 0; listenerIndex < listeners.Count; listenerIndex++)
					{
						CallbackData listener = listeners[listenerIndex];
						if (listener.IsTargetDestroyedOrDespawned) return true;
					}

					return false;
				}
			}
		}

		public class Event : EventBase
		{
			private readonly LinkedList<Action> listeners = new LinkedList<Action>();
			private readonly List<Action> onceListenersA = new List<Action>();
			private readonly List<Action> onceListenersB = new List<Action>();
			private bool activeOnceListenersB;

			public Event(object context = null) : base(context)
			{
			}

			private List<Action> ActiveOnceListeners => activeOnceListenersB ? onceListenersB : onceListenersA;

			public virtual void Subscribe(Action callback)
			{
				listeners.AddLast(callback);
			}

			public void Unsubscribe(Action callback)
			{
				listeners.Remove(callback);
			}

			public void SubscribeOnce(Action callback)
			{
				ActiveOnceListeners.Add(callback);
			}

			private bool ContainsCallback(Action callback)
			{
				foreach (Action a in listeners)
				{
					if (a.Method == callback.Method && a.Target == callback.Target) return true;
				}

				for (int i = 0; i < ActiveOnceListeners.Count; i++)
				{
					Action a = ActiveOnceListeners[i];
					if (a.Method == callback.Method && a.Target == callback.Target) return true;
				}

				return false;
			}

			public virtual void Dispatch()
			{
				LinkedListNode<Action> node = listeners.First, next;
				while (node != null)
				{
					next = node.Next;
					node.Value();
					node = next;
				}

				List<Action> onceListeners = ActiveOnceListeners;
				activeOnceListenersB = !activeOnceListenersB;

				for (int cbIndex = 0; cbIndex < onceListeners.Count; cbIndex++)
				{
					Action cb = onceListeners[cbIndex];
					cb();
				}

				onceListeners.Clear();

				OnDispatch();
			}

			public static Event operator +(Event e, Action a)
			{
				e.Subscribe(a);
				return e;
			}

			public static Event operator -(Event e, Action a)
			{
				e.Unsubscribe(a);
				return e;
			}

			public override IList<CallbackData> Listeners => listeners.Select(l => new CallbackData(l.Target, l.Method)).ToArray();

			public override int ListenerCount => listeners.Count;

			public override void Clear()
			{
				listeners.Clear();
			}

		}

		public class SingleDispatchEvent : Event
		{
			private bool hasBeenDispatched;

			public SingleDispatchEvent() : base(null)
			{ }

			public override void Dispatch()
			{
				if (hasBeenDispatched) throw new InvalidOperationException("Dispatch has already been called");
				hasBeenDispatched = true;

				base.Dispatch();
			}

			public override void Subscribe(Action callback)
			{
				if (hasBeenDispatched) callback();
				else
					base.Subscribe(callback);
			}
		}

		public class Event<T> : EventBase
		{
			private readonly LinkedList<Action<T>> listeners = new LinkedList<Action<T>>();

			public Event(object context = null) : base(context)
			{
			}

			public void Subscribe(Action<T> callback)
			{
				listeners.AddLast(callback);
			}

			public void Unsubscribe(Action<T> callback)
			{
				listeners.Remove(callback);
			}

			private bool ContainsCallback(Action<T> callback)
			{
				foreach (Action<T> a in listeners)
				{
					if (a.Method == callback.Method && a.Target == callback.Target) return true;
				}

				return false;
			}

			public void Dispatch(T t)
			{
				{
					var node = listeners.First;
					LinkedListNode<Action<T>> next;
					while (node != null)
					{
						next = node.Next;
						node.Value(t);
						node = next;
					}
				}

				OnDispatch();
			}

			public static Event<T> operator +(Event<T> e, Action<T> a)
			{
				e.Subscribe(a);
				return e;
			}

			public static Event<T> operator -(Event<T> e, Action<T> a)
			{
				e.Unsubscribe(a);
				return e;
			}

			public override IList<CallbackData> Listeners => listeners.Select(l => new CallbackData(l.Target, l.Method)).ToArray();

			public override int ListenerCount => listeners.Count;

			public override void Clear()
			{
				listeners.Clear();
			}
		}

		public class Event<T1, T2> : EventBase
		{
			private readonly LinkedList<Action<T1, T2>> listeners = new LinkedList<Action<T1, T2>>();

			public Event(object context = null) : base(context)
			{
			}

			public void Subscribe(Action<T1, T2> callback)
			{
				listeners.AddLast(callback);
			}

			public void Unsubscribe(Action<T1, T2> callback)
			{
				listeners.Remove(callback);
			}

			private bool ContainsCallback(Action<T1, T2> callback)
			{
				foreach (Action<T1, T2> a in listeners)
				{
					if (a.Method == callback.Method && a.Target == callback.Target) return true;
				}

				return false;
			}

			public void Dispatch(T1 t1, T2 t2)
			{
				{
					var node = listeners.First;
					LinkedListNode<Action<T1, T2>> next;
					while (node != null)
					{
						next = node.Next;
						node.Value(t1, t2);
						node = next;
					}
				}

				OnDispatch();
			}

			public static Event<T1, T2> operator +(Event<T1, T2> e, Action<T1, T2> a)
			{
				e.Subscribe(a);
				return e;
			}

			public static Event<T1, T2> operator -(Event<T1, T2> e, Action<T1, T2> a)
			{
				e.Unsubscribe(a);
				return e;
			}

			public override IList<CallbackData> Listeners => listeners.Select(l => new CallbackData(l.Target, l.Method)).ToArray();

			public override int ListenerCount => listeners.Count;

			public override void Clear()
			{
				listeners.Clear();
			}
		}

		public class Event<T1, T2, T3> : EventBase
		{
			private readonly LinkedList<Action<T1, T2, T3>> listeners = new LinkedList<Action<T1, T2, T3>>();

			public Event(object context = null) : base(context)
			{
			}

			public void Subscribe(Action<T1, T2, T3> callback)
			{
				listeners.AddLast(callback);
			}

			public void Unsubscribe(Action<T1, T2, T3> callback)
			{
				listeners.Remove(callback);
			}

			private bool ContainsCallback(Action<T1, T2, T3> callback)
			{
				foreach (Action<T1, T2, T3> a in listeners)
				{
					if (a.Method == callback.Method && a.Target == callback.Target) return true;
				}

				return false;
			}

			public void Dispatch(T1 t1, T2 t2, T3 t3)
			{
				{
					var node = listeners.First;
					LinkedListNode<Action<T1, T2, T3>> next;
					while (node != null)
					{
						next = node.Next;
						node.Value(t1, t2, t3);
						node = next;
					}
				}

				OnDispatch();
			}

			public static Event<T1, T2, T3> operator +(Event<T1, T2, T3> e, Action<T1, T2, T3> a)
			{
				e.Subscribe(a);
				return e;
			}

			public override IList<CallbackData> Listeners => listeners.Select(l => new CallbackData(l.Target, l.Method)).ToArray();

			public override int ListenerCount => listeners.Count;

			public override void Clear()
			{
				listeners.Clear();
			}
		}

		public static class Core
		{
			public static Event OnInitializationFinished = new SingleDispatchEvent();

			public static class Loading
			{
				public static Event OnLoadingStarted = new Event();
				public static Event OnLoadingFinished = new Event();
			}

			public static Event OnSplashScreenClosing = new SingleDispatchEvent();
			public static Event OnSplashScreenFinished = new SingleDispatchEvent();
		}

		public static class Game
		{
			public static class Tamagotchi
			{
				public static Event<TamagotchiID> OnSentToTown = new Event<TamagotchiID>();
				public static Event<TamagotchiID> OnNewStarted = new Event<TamagotchiID>();

				public static Event<Items.Costumes.CostumeItem, Items.Costumes.CostumeItem> OnActiveTamaCostumeChanged = new Event<Items.Costumes.CostumeItem, Items.Costumes.CostumeItem>();
				public static Event<TamagotchiID> OnNewUnlocked = new Event<TamagotchiID>();
			}

			public static class Evolution
			{
				public static Event<TamagotchiID> OnEvolvePointsAdded = new Event<TamagotchiID>();
				public static Event<TamagotchiID, TamagotchiID> OnEvolved = new Event<TamagotchiID, TamagotchiID>();
			}

			public static class Player
			{
				public static Event<float> OnXPAdded = new Event<float>();
				public static Event<int> OnLevelUp = new Event<int>();
				public static Event<Items.Town.TownItem, Items.Town.TownItem> OnTownItemChanged = new Event<Items.Town.TownItem, Items.Town.TownItem>();
			}

			public static class Careers
			{
				public static Event<CareerPaths.CareerPath> OnCompleted = new Event<CareerPaths.CareerPath>();
				public static Event<CareerPaths.CareerPath> OnNewCompleted = new Event<CareerPaths.CareerPath>();
			}

			public static class Activities
			{
				public static class Eating
				{
					public static Event<Gameplay.Food.FoodItem> OnEaten = new Event<Gameplay.Food.FoodItem>();
				}

				public static class Pooping
				{
					public static Event<float> OnTap = new Event<float>();
				}

				public static class Bathing
				{
					public static Event OnGrabSoap = new Event();
					public static Event<float> OnFoaming = new Event<float>();
					public static Event OnReadyToRinse = new Event();
					public static Event<float> OnRinsing = new Event<float>();
					public static Event OnClean = new Event();
				}
			}

			public static class State
			{
				public static Event OnIdle = new Event();
				public static Event OnBusy = new Event();
			}

			public static class LevelUp
			{
				public static Event OnTapToContinue = new Event();
				public static Event OnCoinReward = new Event();
				public static Event OnCoinRewardTapToContinue = new Event();
				public static Event<Unlocking.ILevelUnlockable> OnReward = new Event<Unlocking.ILevelUnlockable>();
				public static Event<Unlocking.ILevelUnlockable> OnRewardTapToContinue = new Event<Unlocking.ILevelUnlockable>();
			}

			public static class PhotoCollection
			{
				public static Event<Currencies.CurrencyID> OnReward = new Event<Currencies.CurrencyID>();
				public static Event<Currencies.CurrencyID> OnRewardTapToContinue = new Event<Currencies.CurrencyID>();
			}

			public static class EggOpening
			{
				public static Event OnTap = new Event();
			}

			public static class MemorableMoments
			{
				public static Event<MemorableMoment> OnCompleted = new Event<MemorableMoment>();
			}
		}

		public static class Cheats
		{
			public static Event OnResetGame = new Event();
		}

		public static class Store
		{
			public static Event<global::Pelsara.MTF.Store.StoreItem> OnItemPurchased = new Event<global::Pelsara.MTF.Store.StoreItem>();
		}

		public static class Minigame
		{
			public static class MatchThree
			{
				public static Event<int> OnLineClear = new Event<int>();
				public static Event<int> OnLevelCompleted = new Event<int>();
				public static Event<int> OnYellowGemMatch = new Event<int>();
				public static Event<int> OnBlueGemMatch = new Event<int>();
				public static Event<int> OnGreenGemMatch = new Event<int>();
				public static Event<int> OnPinkGemMatch = new Event<int>();
				public static Event<int> OnOrangeGemMatch = new Event<int>();
			}

			public static class PianoTiles
			{
				public static Event<int> OnTapColumn1 = new Event<int>();
				public static Event<int> OnTapColumn2 = new Event<int>();
				public static Event<int> OnTapColumn3 = new Event<int>();
				public static Event<int> OnTapColumn4 = new Event<int>();
				public static Event<int> OnScoreEarned = new Event<int>();
				public static Event<int> OnCoinEarned = new Event<int>();
			}

			public static class PlanetJump
			{
				public static Event<int> OnStarCollected = new Event<int>();
				public static Event<int> OnBlackHoleSunJump = new Event<int>();
				public static Event<int> OnPlanetJump = new Event<int>();
			}
		}

	}
}
