/*
 * Keeps the running build's fixed settings in one serialized asset reached through the
 * SingletonScriptableObject base. Each setting is a private inspector field with a get-only
 * property, so code can read it but never assign it at runtime. A setting left unset in the asset
 * reads as an empty string, 0 or false; only VersionAsString combines two fields.
 */
namespace Pelsara.MTF.Building
{
    using Pelsara.Framework.Core;
    using Pelsara.MTF.Store;
    using UnityEngine;

    /// <summary>
    /// Settings of the running build: version, build number and target platform, the SDK keys and
    /// URLs, and the store product ids. Loaded from Resources/BuildEnvironment.
    /// </summary>
    public class BuildEnvironment : SingletonScriptableObject<BuildEnvironment>
    {
        /// <summary>
        /// Shown only through VersionAsString; no property returns the version on its own.
        /// </summary>
        [SerializeField]
        private string version = "";

        [SerializeField]
        private int buildNumber = 0;

        /// <summary>
        /// "Android" or "iOS".
        /// </summary>
        [SerializeField]
        private string buildTarget = "";

        [SerializeField]
        private bool enableDebugFeatures = false;

        /// <summary>
        /// These keys and the URLs below are returned unchanged; nothing here checks that they are
        /// set or well formed.
        /// </summary>
        [SerializeField]
        private string ironSourceAppKey = "";

        [SerializeField]
        private string deltaDnaKey = "";

        [SerializeField]
        private string deltaDnaCollectUrl = "";

        [SerializeField]
        private string deltaDnaEngageUrl = "";

        [SerializeField]
        private string rateAppUrl = "";

        [SerializeField]
        private string privacyPolicyUrl = "";

        [SerializeField]
        private string termsOfServiceUrl = "";

        [SerializeField]
        private string eulaUrl = "";

        /// <summary>
        /// Created inline, so a fresh instance already has a configuration object to return.
        /// </summary>
        [SerializeField]
        private StoreProductsConfiguration storeProductsConfiguration = new StoreProductsConfiguration();

        /// <summary>
        /// The version followed by the build number, e.g. "1.0.0 (12)".
        /// </summary>
        public string VersionAsString
        {
            // Concatenation converts buildNumber to text; an asset left at its defaults gives "
            // (0)", with a leading space.
            get { return this.version + " (" + this.buildNumber + ")"; }
        }

        public int BuildNumber
        {
            get { return this.buildNumber; }
        }

        public string BuildTarget
        {
            get { return this.buildTarget; }
        }

        /// <summary>
        /// Read-only at runtime, so switching debug features on or off needs a changed asset.
        /// </summary>
        public bool EnableDebugFeatures
        {
            get { return this.enableDebugFeatures; }
        }

        public string IronSourceAppKey
        {
            get { return this.ironSourceAppKey; }
        }

        public string DeltaDnaKey
        {
            get { return this.deltaDnaKey; }
        }

        public string DeltaDnaCollectUrl
        {
            get { return this.deltaDnaCollectUrl; }
        }

        public string DeltaDnaEngageUrl
        {
            get { return this.deltaDnaEngageUrl; }
        }

        public string RateAppUrl
        {
            get { return this.rateAppUrl; }
        }

        public string PrivacyPolicyUrl
        {
            get { return this.privacyPolicyUrl; }
        }

        public string TermsOfServiceUrl
        {
            get { return this.termsOfServiceUrl; }
        }

        public string EulaUrl
        {
            get { return this.eulaUrl; }
        }

        public StoreProductsConfiguration StoreProductsConfiguration
        {
            get { return this.storeProductsConfiguration; }
        }
    }
}
