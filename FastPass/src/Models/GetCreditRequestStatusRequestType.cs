/*
 * Request for the status of one credit request, with transaction header, detail ids and entering
 * person; the constructor creates all three nested objects.
 */
namespace FastPass.Models
{
    public class GetCreditRequestStatusRequestType
    {
        public GetCreditRequestStatusRequestType()
        {
            TransactionDetail = new TransactionDetail();
            GetCreditRequestStatusRequestDetail = new GetCreditRequestStatusRequestDetailType();
            SourceEntryPerson = new SourceEntryPerson();

        }
        public TransactionDetail TransactionDetail
        {
            get; set;
        }

        public GetCreditRequestStatusRequestDetailType GetCreditRequestStatusRequestDetail
        {
            get; set;
        }

        public SourceEntryPerson SourceEntryPerson
        {
            get; set;
        }
    }

    public class GetCreditRequestStatusRequestDetailType
    {
        /// <summary>
        /// The three ids are non-nullable int, so an id the caller does not set is sent as 0,
        /// unlike the nullable ids in the status reply.
        /// </summary>
        public int RequestId
        {
            get; set;
        }

        public int ObvoriaCreditRequestId
        {
            get; set;
        }

        public int CreditApplicationId
        {
            get; set;
        }

    }
}
