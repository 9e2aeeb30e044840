/*
 * Shows the release notes for the running build once per build number, then releases
 * initialization. Awake hides the panel and closes at once if the notes were already shown, if no
 * config matches the build target, or if downloading is skipped in development settings. Otherwise
 * Start downloads the app-version list, picks the entry whose version equals the build number,
 * cleans its notes and shows them. Every failure path ends in Close. Close records the notes as
 * shown, reports this system ready to the Initializer and destroys the object.
 */
namespace Pelsara.MTF.Initialization
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using DG.Tweening;
    using FullSerializer;
    using Pelsara.Framework.Core;
    using UnityEngine;
    using UnityEngine.UI;

    public class ReleaseNotesGUI : MonoBehaviour
    {
        [Serializable]
        public class TargetConfig
        {
            public TargetType type;
            public string hockeyAppID;
            public string apiToken;
        }

        public enum TargetType
        {
            Android, iOS,
        }

        #region Serialized Fields

        [SerializeField]
        private Text releaseNotesText = null;

        [SerializeField]
        private int testVersionInEditor = 0;

        [SerializeField]
        private GameObject releaseNotesContainer = null;

        [SerializeField]
        private TargetConfig[] targetConfigs = null;

        #endregion

        /// <summary>
        /// Compares each config's enum name with the build target, ignoring case, so TargetType.iOS
        /// matches "ios" or "IOS". The first match wins, and no match gives null.
        /// </summary>
        public TargetConfig CurrentConfig
        {
            get
            {
                for (int i = 0; i < this.targetConfigs.Length; i++)
                {
                    if (string.Equals(this.targetConfigs[i].type.ToString(), Building.BuildEnvironment.Instance.BuildTarget, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return this.targetConfigs[i];
                    }
                }

                return null;
            }
        }

        public bool HasShownReleaseNotes
        {
            get
            {
                // With no config for this target there is nothing to fetch, so the notes count as
                // shown.
                if (this.CurrentConfig == null)
                {
                    return true;
                }

                return PlayerPrefs.GetInt(this.PlayerPrefsKey, 0) != 0;
            }

            set
            {
                PlayerPrefs.SetInt(this.PlayerPrefsKey, value ? 1 : 0);
            }
        }

        /// <summary>
        /// The key is per build number, so build 412 gives "ReleaseNotesShownFor-412" and each new
        /// build shows its notes once.
        /// </summary>
        private string PlayerPrefsKey
        {
            get { return "ReleaseNotesShownFor-" + this.ApplicationVersion; }
        }

        private string ApplicationVersion
        {
            get
            {
                return Building.BuildEnvironment.Instance.BuildNumber.ToString();
            }
        }

        private void Awake()
        {
            this.releaseNotesContainer.gameObject.SetActive(false);

            if (this.HasShownReleaseNotes || (bool)Tools.DevelopmentSettings.SkipDownloadingReleaseNotesInEditor)
            {
                this.Close();
            }
        }

        private IEnumerator Start()
        {
            Dictionary<string, string> headers = new Dictionary<string, string>
            {
                { "X-HockeyAppToken",  this.CurrentConfig.apiToken }
            };

            // The token travels in a request header and the app id in the path. The coroutine
            // resumes when the request finishes.
            WWW downloadAppVersions = new WWW("https://rink.hockeyapp.net/api/2/apps/" + this.CurrentConfig.hockeyAppID + "/app_versions/", null, headers);

            yield return downloadAppVersions;

            if (!string.IsNullOrEmpty(downloadAppVersions.error))
            {
                Debug.LogError("Could not download version info: " + downloadAppVersions.error);
                this.Close();
                yield break;
            }

            // Parsing, lookup and formatting can all throw, including when no entry matches. The
            // panel is shown only after every step succeeds, and any exception closes it.
            try
            {
                fsData data = fsJsonParser.Parse(downloadAppVersions.text);

                this.releaseNotesText.text = FormatReleaseNotes(this.FindReleaseNotes(data));

                this.releaseNotesContainer.gameObject.SetActive(true);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                this.Close();
            }
        }

        /// <summary>
        /// Turns literal backslash-n pairs into real line breaks and strips br and p tags. For
        /// example, "&lt;p&gt;Fixes\\nNew pet&lt;/p&gt;" becomes "Fixes" and "New pet" on two
        /// lines.
        /// </summary>
        private static string FormatReleaseNotes(string releaseNotes)
        {
            // We don't really support html stuff, so just replace the tags with nothing
            releaseNotes = releaseNotes.Replace("\\n", "\n");
            releaseNotes = releaseNotes.Replace("<br />", string.Empty);
            releaseNotes = releaseNotes.Replace("<p>", string.Empty);
            releaseNotes = releaseNotes.Replace("</p>", string.Empty);

            return releaseNotes;
        }

        private string FindReleaseNotes(fsData data)
        {
            List<fsData> releases = data.AsDictionary["app_versions"].AsList;

            for (int i = 0; i < releases.Count; ++i)
            {
                fsData release = releases[i];

                // Versions are compared as strings with the build number, so the entry must hold
                // exactly that text.
                if (release.AsDictionary["version"].AsString == this.ApplicationVersion)
                {
                    return release.AsDictionary["notes"].AsString;
                }
            }

            throw new Exception("Could not find version " + this.ApplicationVersion + " on HockeyApp");
        }

        public void Close()
        {
            this.HasShownReleaseNotes = true;

            Initializer.ReportSystemReady(this);

            Destroy(this.gameObject);
        }
    }
}
