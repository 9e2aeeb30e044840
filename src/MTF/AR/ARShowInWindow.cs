/*
 * This class replaces ShowInWindow's visibility with DOTween Y-scale tweens. Showing grows the
 * object to 1 with an elastic ease after an optional delay. Hiding squashes it to MINIMUM_SCALE
 * and then deactivates it, and a forced hide deactivates it at once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.MTF.UI;

namespace Pelsara.MTF.AR
{
	public class ARShowInWindow : ShowInWindow
	{
		[SerializeField]
		float delay;

		[SerializeField]
		bool useAnimation;

		const float MINIMUM_SCALE = .1f;

		protected override void SetVisibility( bool visible, bool force )
		{
			if ( !visible && force )
			{
				gameObject.SetActive( false );

				if ( !useAnimation )
				{
					// The object is left squashed so the next show grows it from MINIMUM_SCALE.
					transform.localScale = new Vector3( 1, MINIMUM_SCALE, 1 );
				}
				return;
			}

			if ( visible )
			{
				if ( !useAnimation )
				{
					if ( delay < float.Epsilon )
					{
						// Killing the running tween stops a pending hide from deactivating the
						// object after it is shown.
						transform.DOKill();
						gameObject.SetActive( true );
						transform.DOScaleY( 1, 1.5f ).SetEase(Ease.OutElastic);
						return;
					}

					transform.DOKill();
					// The object becomes active only when the tween starts, so it stays hidden
					// during the delay.
					transform.DOScaleY( 1, 1.5f ).SetDelay( delay ).SetEase( Ease.OutElastic ).OnStart( () => gameObject.SetActive( true ) );
				}
				else
				{
					Routine.WaitForSeconds( delay, () =>
					{
						gameObject.SetActive( true );
					} );
				}
			}
			else
			{
				if ( onlyShowNeverHide )
				{
					return;
				}

				transform.DOKill();
				transform.DOScaleY( MINIMUM_SCALE, 0.5f ).SetDelay( delay ).OnComplete( () => {
					gameObject.SetActive( false );
				} );
			}
		}
	}
}
