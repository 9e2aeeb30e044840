using System;
using System.Collections;
using Pelsara.Framework.Routines;
using UnityEngine;

namespace Pelsara.Framework.Social.Facebook
{
  /// <summary>
  /// A Facebook user as the game shows them: the local player or a friend, with the score they
  /// submitted (the game submits the player's level index).
  /// </summary>
  public class FacebookUser
  {
    private Texture2D picture;

    public long Score { get; set; }

    /// <summary>
    /// Null while the user's picture is not known.
    /// </summary>
    public string PictureUrl { get; set; }

    /// <summary>
    /// Downloads the picture once and hands it to the callback. A failed download leaves the
    /// callback uncalled, so the caller keeps its default image.
    /// </summary>
    public void GetUserProfilePicture(Action<Texture> callback)
    {
      if (picture != null)
      {
        callback(picture);
        return;
      }

      Routine.Start(LoadPicture(callback));
    }

    private IEnumerator LoadPicture(Action<Texture> callback)
    {
      var request = new WWW(PictureUrl);
      yield return request;

      if (!string.IsNullOrEmpty(request.error))
      {
        Debug.LogWarning("Facebook picture not loaded: " + request.error);
        yield break;
      }

      picture = new Texture2D(2, 2);
      picture.LoadImage(request.bytes);
      callback(picture);
    }
  }
}
