// Stand-in for UnityEngine.WWW (there is no network: every request is done at once with the error "offline").
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public WWW(string url)
        {
            this.url = url;
        }

        /// <summary>
        /// postData and headers are ignored here; Unity's WWW sends them as a POST.
        /// </summary>
        public WWW(string url, byte[] postData) : this(url)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url)
        {
        }

        public string url { get; }
        public bool isDone => true;
        public float progress => 1f;
        public string error => "offline";
        public string text => "";
        public byte[] bytes => new byte[0];
        public Dictionary<string, string> responseHeaders => new Dictionary<string, string>();

        public override bool keepWaiting => false;

        public void Dispose()
        {
        }
    }
}
