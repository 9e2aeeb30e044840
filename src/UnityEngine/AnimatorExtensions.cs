/*
 * Extension methods that wait on an Animator: until it is initialized, until a named state starts
 * or finishes, until the layer 0 state changes, or until a tag starts or stops. Each wait is an
 * IEnumerator polled once per frame. The callback overloads run it with Routine.Start and attach
 * the callback to the routine's finished event.
 */
using System.Collections;
using Pelsara.Framework.Routines;
using Pelsara.MTF.Animations;
using UnityEngine;

namespace UnityEngine
{
	public static class AnimatorExtensions
	{
		static readonly WaitForEndOfFrame waitForEndOfFrame = new WaitForEndOfFrame();

		/// <summary>
		/// Calls back at once when the animator is already initialized. Otherwise, including when
		/// the callback is null, it starts a routine that polls at each end of frame.
		/// </summary>
		public static void WaitForInitialized(this Animator animator, System.Action callback)
		{
			if(animator.isInitialized && callback != null)
			{
				callback();
			}
			else
			{
				var routine = Routine.Start(WaitForInitialized(animator));
				routine.OnFinishedEvent += callback;
			}
		}
		
		public static IEnumerator WaitForInitialized(Animator animator)
		{
			// Always waits at least one end of frame, even if the animator is already initialized.
			yield return waitForEndOfFrame;

			while (true)
			{
				if(animator.isInitialized) { yield break; }

				yield return waitForEndOfFrame;
			}
		}

		public static void WaitForStateFinish(this Animator animator, TamagotchiAnimatorState state, System.Action callback)
		{
			var routine = Routine.Start(WaitForStateFinish(animator, state));
			routine.OnFinishedEvent += callback;
		}

		public static IEnumerator PlayAndWait(this Animator animator, TamagotchiAnimatorState state)
		{
			animator.Play(state.StateName);
			yield return WaitForStateFinish(animator, state);
		}

		/// <summary>
		/// Polls every layer each frame until one shows the state, then follows that layer until
		/// normalizedTime reaches 1 or another state takes over. A null state or animator ends the
		/// wait at once.
		/// </summary>
		public static IEnumerator WaitForStateFinish(this Animator animator, TamagotchiAnimatorState state)
		{
			if(state == null) { yield break; }

			if(animator == null)
			{
				Debug.LogWarning("Animator is null");
				yield break;
			}
			
			var statePlaying = false;
			var layer = 1;
			
			while(!statePlaying)
			{
				for (var i = 0; i < animator.layerCount; i++)
				{
					var info = animator.GetCurrentAnimatorStateInfo(i);

					if(info.IsName(state.StateName))
					{
						statePlaying = true;
						layer = i;
						break;
					}
				}

				if(!statePlaying) { yield return null; }
			}
			
			while(statePlaying)
			{
				// Read again each frame: normalizedTime 0.98 keeps waiting and 1.02 ends the wait,
				// so a looping state ends after its first pass.
				statePlaying = animator.GetCurrentAnimatorStateInfo(layer).normalizedTime < 1 && animator.GetCurrentAnimatorStateInfo(layer).IsName(state.StateName);
				
				if(statePlaying) { yield return null; }
			}
		}

		public static void WaitForStateStart(this Animator animator, TamagotchiAnimatorState state, System.Action callback)
		{
			var routine = Routine.Start(WaitForStateStart(animator, state));
			routine.OnFinishedEvent += callback;
		}
		
		/// <summary>
		/// Ends on the first frame in which any layer's current state has the name; only current
		/// state info is read, not the next state during a transition.
		/// </summary>
		public static IEnumerator WaitForStateStart(this Animator animator, TamagotchiAnimatorState state)
		{
			if(state == null) { yield break; }

			if(animator == null)
			{
				Debug.LogWarning("Animator is null");
				yield break;
			}
			
			var statePlaying = false;
			
			while(!statePlaying)
			{
				for (var i = 0; i < animator.layerCount; i++)
				{
					if(animator.GetCurrentAnimatorStateInfo(i).IsName(state.StateName))
					{
						statePlaying = true;
						break;
					}
				}
				
				if(!statePlaying) { yield return null; }
			}
		}

		public static void WaitForStateFinish(this Animator animator, System.Action callback)
		{
			var routine = Routine.Start(WaitForStateFinish(animator));
			routine.OnFinishedEvent += callback;
		}

		/// <summary>
		/// Records layer 0's state hash and waits until that layer is in a different state; other
		/// layers are ignored.
		/// </summary>
		public static IEnumerator WaitForStateFinish(this Animator animator)
		{
			var initialStateHash = animator.GetCurrentAnimatorStateInfo(0).fullPathHash;

			while(animator.GetCurrentAnimatorStateInfo(0).fullPathHash == initialStateHash)
			{
				yield return null;
			}
		}

		public static void WaitForTagStop(this Animator animator, TamagotchiAnimatorTag tag, System.Action callback)
		{
			var routine = Routine.Start(WaitForTagStop(animator, tag));
			routine.OnFinishedEvent += callback;
		}
		
		/// <summary>
		/// Ends as soon as any layer's current state lacks the tag, so it keeps waiting only while
		/// every layer carries the tag.
		/// </summary>
		public static IEnumerator WaitForTagStop(this Animator animator, TamagotchiAnimatorTag tag)
		{
			if(tag == null) { yield break; }

			if(animator == null)
			{
				Debug.LogWarning("Animator is null");
				yield break;
			}

			var tagPlaying = true;

			while(tagPlaying)
			{
				for (var i = 0; i < animator.layerCount; i++)
				{
					if(!animator.GetCurrentAnimatorStateInfo(i).IsTag(tag.TagName))
					{
						tagPlaying = false;
						break;
					}
				}

				if(tagPlaying) { yield return null; }
			}
		}

		public static void WaitForTagStart(this Animator animator, TamagotchiAnimatorTag tag, System.Action callback)
		{
			var routine = Routine.Start(WaitForTagStart(animator, tag));
			routine.OnFinishedEvent += callback;
		}
		
		/// <summary>
		/// Ends as soon as any layer's current state carries the tag.
		/// </summary>
		public static IEnumerator WaitForTagStart(this Animator animator, TamagotchiAnimatorTag tag)
		{
			if(tag == null) { yield break; }

			if(animator == null)
			{
				Debug.LogWarning("Animator is null");
				yield break;
			}
			
			var tagPlaying = false;
			
			while(!tagPlaying)
			{
				for (var i = 0; i < animator.layerCount; i++)
				{
					if(animator.GetCurrentAnimatorStateInfo(i).IsTag(tag.TagName))
					{
						tagPlaying = true;
						break;
					}
				}
				
				if(!tagPlaying) { yield return null; }
			}
		}
	}
}
