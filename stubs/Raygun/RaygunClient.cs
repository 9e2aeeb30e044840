// Stand-in for the Raygun crash-report client (Mindscape.Raygun4Unity): sends nothing over the network, logs one line per report.
using System;
using System.Collections;
using System.Collections.Generic;
using Mindscape.Raygun4Unity.Messages;

namespace Mindscape.Raygun4Unity
{
    public class RaygunClient
    {
        public RaygunClient(string apiKey)
        {
        }

        public RaygunIdentifierMessage UserInfo { get; set; }
        public string ApplicationVersion { get; set; }

        // Written straight to the console, not through Debug, so the game's log hook is not re-entered.
        public void Send(string message, string stackTrace, IList<string> tags, IDictionary userCustomData)
        {
            Console.Out.WriteLine("[raygun] " + message + " (user " + UserInfo?.Identifier + ", version " + ApplicationVersion +
                                  ", tags " + (tags == null ? "" : string.Join(" ", tags)) + ")");
        }
    }
}
