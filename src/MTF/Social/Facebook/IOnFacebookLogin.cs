/*
 * Callback run after a Facebook login.
 */
using UnityEngine;

namespace Pelsara.MTF.Social.Facebook
{
    public interface IOnFacebookLogin
    {
        void OnFacebookLogin();
    }
}
