/*
 * Unwraps a purchase receipt that is JSON nested in two layers. The outer receipt's "Payload"
 * string is itself JSON, and that inner object's "json" and "signature" fields become Payload and
 * Signature. StoreService passes both to the transaction analytics event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Pelsara.MTF.Store
{
    public struct ReceiptParser
    {
        private readonly string payloadAsString;

        private readonly string signature;

        public ReceiptParser(string unityReceiptAsString)
        {
            // The constructor throws if either layer is not a JSON object with the expected keys.
            Dictionary<string, object> unityStoreFormatCache = (Dictionary<string, object>)MiniJson.JsonDecode(unityReceiptAsString);
            payloadAsString = (string)unityStoreFormatCache["Payload"];

            signature = string.Empty;
            Dictionary<string, object> googleStoreFormatCache = (Dictionary<string, object>)MiniJson.JsonDecode(payloadAsString);
            // This overwrites the outer payload, so Payload returns the inner "json" string.
            payloadAsString = (string)googleStoreFormatCache["json"];
            signature = (string)googleStoreFormatCache["signature"];
        }

        public string Payload
        {
            get
            {
                return payloadAsString;
            }
        }

        public string Signature
        {
            get
            {
                return signature;
            }
        }
    }
}
