/*
 * Checks two static JSON readers. One returns the TransactionId under TransactionDetail, or "0"
 * when it is absent or the text is not JSON. The other returns the SourceEntryPerson email
 * upper-cased, or empty.
 */
using FastPass.Services;
using Xunit;

namespace FastPass.Tests.Library
{
    public class APIMoniteringServiceTests
    {
        [Theory]
        [InlineData("{\"A\":1,\"TransactionDetail\":{\"TransactionId\":\"T-42\"}}", "T-42")]
        [InlineData("{\"TransactionDetail\":{\"Other\":\"x\"}}", "0")]
        [InlineData("not json", "0")]
        public void TransactionIdIsReadFromTransactionDetail(string json, string id)
        {
            Assert.Equal(id, APIMoniteringService.getTransactionID(json));
        }

        [Theory]
        [InlineData("{\"SourceEntryPerson\":{\"Email\":\"ann@x.com\"}}", "ANN@X.COM")]
        [InlineData("{\"TransactionDetail\":{\"TransactionId\":\"1\"},\"Detail\":{\"SourceEntryPerson\":{\"Email\":\"bo@y.com\"}}}", "BO@Y.COM")]
        [InlineData("{\"SourceEntryPerson\":{\"Name\":\"ann\"}}", "")]
        [InlineData("not json", "")]
        public void UserEmailIsReadFromSourceEntryPersonAtOneOrTwoLevels(string json, string email)
        {
            // In the second case the email sits one object down inside Detail and is still found,
            // even though TransactionDetail comes first.
            Assert.Equal(email, APIMoniteringService.getUserEmail(json));
        }
    }
}
