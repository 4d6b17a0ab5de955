/*
 * Models a request for messages and the response that lists them. Each constructor creates its
 * nested objects, so a path such as request.RetrieveMessages.SourceEntryPerson is non-null right
 * after construction.
 */
using System.Collections.Generic;

namespace FastPass.Models
{
    public class NotificationRequest
    {
        public TransactionDetail TransactionDetail { get; set; }

        public RetrieveMessages RetrieveMessages { get; set; }

        /// <summary>
        /// Builds the full chain here together with the RetrieveMessages constructor, so callers
        /// can fill in the person without extra allocation.
        /// </summary>
        public NotificationRequest()
        {
            this.TransactionDetail = new TransactionDetail();
            this.RetrieveMessages = new RetrieveMessages();
        }
    }

    public class RetrieveMessages
    {
        public SourceEntryPerson SourceEntryPerson { get; set; }

        public RetrieveMessages()
        {
            this.SourceEntryPerson = new SourceEntryPerson();
        }
    }

    public class NotificationResponse
    {
        public TransactionDetail TransactionDetail { get; set; }

        public TransactionResult TransactionResult { get; set; }

        public GetMessagesResponseDetails GetMessagesResponseDetails { get; set; }

        /// <summary>
        /// Creates every nested object, including an empty message list through
        /// GetMessagesResponseDetails, so callers can iterate without a null check.
        /// </summary>
        public NotificationResponse()
        {
            this.TransactionDetail = new TransactionDetail();
            this.TransactionResult = new TransactionResult();
            this.GetMessagesResponseDetails = new GetMessagesResponseDetails();
        }
    }

    public class GetMessagesResponseDetails
    {
        public string GeoCode { get; set; }

        public string CountryCode { get; set; }

        public List<MessageDetail> MessageDetails { get; set; }

        public GetMessagesResponseDetails()
        {
            // An empty list rather than null, so a response without messages yields zero items.
            MessageDetails = new List<MessageDetail>();
        }
    }

    public class MessageDetail
    {
        public long LabelID { get; set; }

        public string MessageType { get; set; }

        /// <summary>
        /// The start and end dates are kept as strings, so any date parsing or comparison is left
        /// to the reader.
        /// </summary>
        public string MessageStartDate { get; set; }

        public string MessageEndDate { get; set; }

        public string MessageText { get; set; }
    }
}
