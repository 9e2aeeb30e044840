/*
 * Simulates banners in the editor by drawing a grey IMGUI box labelled "Banner" at the top of the
 * screen. ShowBanner loads only when DevelopmentSettings.SimulateAdsInEditor is set, and then
 * calls OnAdLoaded directly, so the base-class flow runs synchronously. Clicking the box triggers
 * the same click handling as a real banner.
 */
using Pelsara.MTF.Tools;
using UnityEngine;

namespace Pelsara.MTF.Ads
{
    public class BannersEditor : BannersBase
    {
        private bool bannerLoaded;
        private string bannerText;
        private GUIStyle textStyle;

        private void OnGUI()
        {
            // Nothing is drawn before a load or after removal.
            if (!bannerLoaded)
                return;

            // The style is built on first draw and reused.
            if (textStyle == null)
            {
                textStyle = new GUIStyle(GUIStyle.none)
                            {
                                    alignment = TextAnchor.MiddleCenter,
                                    fontSize = 30,
                                    fontStyle = FontStyle.Bold
                            };

                textStyle.normal.textColor = Color.white;
            }

            GUILayout.BeginVertical();

            GUI.color = Color.gray;

            GUILayout.BeginHorizontal();
            // The rect fills the width minus a 5% gap on each side; on a 1000-pixel-wide screen
            // that is 50-pixel gaps and a 900-pixel box.
            GUILayout.Space(Screen.width * 0.05f);

            Rect bannerRect = GUILayoutUtility.GetRect(GUIContent.none, GUIStyle.none, GUILayout.ExpandWidth(true), GUILayout.Height(GetBannerHeight()));

            GUILayout.Space(Screen.width * 0.05f);
            GUILayout.EndHorizontal();

            // The grey GUI.color tints the white texture; the color is reset to white for the
            // label.
            GUI.DrawTexture(bannerRect, Texture2D.whiteTexture);

            GUI.color = Color.white;

            GUI.Label(bannerRect, "Banner", textStyle);
            // An invisible button over the same rect forwards clicks to OnAdClicked.
            if (GUI.Button(bannerRect, GUIContent.none, GUIStyle.none))
                OnAdClicked();

            GUILayout.EndVertical();
        }

        protected override float GetBannerHeight()
        {
            return 0.079166666f * Screen.height;
        }

        public override void ShowBanner()
        {
            // When simulation is off, bannerLoaded stays false and no load callback happens.
            bannerLoaded = DevelopmentSettings.SimulateAdsInEditor;

            if (bannerLoaded)
                OnAdLoaded();
        }

        protected override void RemoveBannerInternal()
        {
            if (!bannerLoaded)
                return;

            bannerLoaded = false;
        }

        protected override void RegisterForEvents()
        {
            // Drawing is hooked to IMGUIEvents.OnGUIEvent when the base class registers events.
            IMGUIEvents.OnGUIEvent += OnGUI;
        }
    }
}
