// Stand-in for the device's share sheet plugin: a share request is logged, nothing is sent.
using UnityEngine;

namespace Pelsara.Sharing
{
    /// <summary>
    /// The platform's share plugin. Instance may be replaced, e.g. by a test that records requests.
    /// </summary>
    public class SharePlugin : ISharePlugin
    {
        public static ISharePlugin Instance { get; set; } = new SharePlugin();

        public void Share(string requestText, string messageText, string subjectTitle, string filePath)
        {
            Debug.Log("Share \"" + subjectTitle + "\": " + messageText + " (" + filePath + ")");
        }
    }
}
