/*
 * Reports a store transaction with nine parameters: products received and spent, transaction ID,
 * name, receipt and its signature, server, type and product ID. Three enums limit the name, server
 * and type to fixed lists. The two product collections are non-generic IDictionary values handed
 * to AddParam as they are.
 */
using System.Collections;
using System.Collections.Generic;


namespace Pelsara.MTF.Analytics
{
    public class TransactionEvent : AnalyticsEvent
    {
        public enum TransactionName
        {
            diamonds,
            items
        }


        public enum TransactionServer
        {
            APPLE,
            GOOGLE
        }


        /// <summary>
        /// With PURCHASE as its only member, every event built with this enum reports that type.
        /// </summary>
        public enum TransactionType
        {
            PURCHASE
        }


        /// <summary>
        /// transactionReceipt and transactionReceiptSignature are adjacent strings, as are
        /// transactionID and the receipt, so arguments must follow this exact order. The receipt
        /// text is passed through unchanged.
        /// </summary>
        public TransactionEvent( IDictionary productsReceived, IDictionary productsSpent, string transactionID,
            TransactionName transactionName, string transactionReceipt, string transactionReceiptSignature,
            TransactionServer transactionServer, TransactionType transactionType, string productID )
            : base( AnalyticsEventName.transaction.ToString() )
        {
            AddParam( AnalyticsEventParamName.productsReceived.ToString(), productsReceived );
            AddParam( AnalyticsEventParamName.productsSpent.ToString(), productsSpent );
            AddParam( AnalyticsEventParamName.transactionID.ToString(), transactionID );
            AddParam( AnalyticsEventParamName.transactionName.ToString(), transactionName );
            AddParam( AnalyticsEventParamName.transactionReceipt.ToString(), transactionReceipt );
            AddParam( AnalyticsEventParamName.transactionReceiptSignature.ToString(), transactionReceiptSignature );
            AddParam( AnalyticsEventParamName.transactionServer.ToString(), transactionServer );
            AddParam( AnalyticsEventParamName.transactionType.ToString(), transactionType );
            AddParam( AnalyticsEventParamName.productID.ToString(), productID );
        }


        /// <summary>
        /// Send mirrors the constructor's nine parameters one for one and sends the built event
        /// straight away.
        /// </summary>
        public static new void Send( IDictionary productsReceived, IDictionary productsSpent, string transactionID,
            TransactionName transactionName, string transactionReceipt, string transactionReceiptSignature,
            TransactionServer transactionServer, TransactionType transactionType, string productID )
        {
            new TransactionEvent( productsReceived, productsSpent, transactionID, transactionName, transactionReceipt,
                transactionReceiptSignature, transactionServer, transactionType, productID ).SendInternal();
        }
    }
}
