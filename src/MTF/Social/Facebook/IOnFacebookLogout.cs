/*
 * Callback run after a Facebook logout.
 */
using UnityEngine;

namespace Pelsara.MTF.Social.Facebook
{
  public interface IOnFacebookLogout
  {
    void OnFacebookLogout();
  }
}
