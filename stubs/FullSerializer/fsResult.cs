// Stand-in for FullSerializer.fsResult (outcome of a serialize or deserialize call).
using System;

namespace FullSerializer
{
    public struct fsResult
    {
        private string error;

        internal static readonly fsResult Success = new fsResult();

        internal static fsResult Fail(string message) => new fsResult { error = message };

        public bool Failed => error != null;

        // Newtonsoft reports no warnings: unknown keys are skipped silently.
        public bool HasWarnings => false;

        public string FormattedMessages => error ?? "";

        public fsResult AssertSuccess()
        {
            if (Failed)
            {
                throw new Exception(FormattedMessages);
            }
            return this;
        }
    }
}
