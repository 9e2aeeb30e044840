/*
 * Callback run once Facebook scores have loaded.
 */
using UnityEngine;

namespace Pelsara.MTF.Social.Facebook
{
  public interface IOnFacebookScoresLoaded
  {
    void OnFacebookScoresLoaded();
  }
}
