using System.Linq;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Services;
using Xunit;

namespace FastPass.Tests.Services
{
    public class CreditApplicationServiceTests
    {
        private static CustomerOverviewSubmitRequest Submit(string customer, decimal amount)
        {
            return new CustomerOverviewSubmitRequest
            {
                TransactionDetail = new TransactionDetail { PartnerSupplierId = 1001 },
                CreateCreditRequestPPRequestDetail = new CreateCreditRequestPPRequestDetail
                {
                    SourceEntryPerson = TestGateway.Person,
                    RepresentativeInfo = new RepresentativeInfo { PartnerRepID = 9102 },
                    PPCustomerDetails = new PPCustomerDetails
                    {
                        CustomerLegalName = customer, CustomerContactFirstName = "Ann", CustomerContactLastName = "Lee", CustomerContactEmail = "ann.lee@litware.example",
                        CustomerAddress = new Address { AddressLine1 = "5 Elm St", City = "Dallas", StateCode = "TX", PostalCode = "75201", CountryCodeIso2 = "US" },
                    },
                    PPCreditRequest = new PPCreditRequest { PPTotalRequestAmount = amount, PPRequestAmountCurrency = "USD" },
                },
            };
        }

        [Fact]
        public async Task SearchesFilterAndASubmittedRequestIsDecidedFromItsAmount()
        {
            using var gateway = new TestGateway();
            var service = new CreditApplicationService();

            var partners = await service.GetPartners(new PartnerSearchRequest { GetPartnerDetailsByPartnerNameRequestDetail = new GetPartnerDetailsByPartnerNameRequestDetail { SearchText = "north", CountryCode = "US", SearchType = "PartnerName" } }, gateway.Cookies);
            var states = await service.GetSateList(new GetStateListRequest { CountryCode = "CA" }, gateway.Cookies);
            var badZip = await service.InstallationAddressValidation(new AddressValidationRequest { CheckCustomerAddressRequestDetail = new CheckCustomerAddressRequestDetail { CountryCode = "US", City = "Austin", State = "TX", ZipCode = "7330" } }, gateway.Cookies);
            var approved = await service.CustomerOverview_Submit(Submit("Litware Inc", 100000), gateway.Cookies);
            var moreInfo = await service.CustomerOverview_Submit(Submit("Litware Inc", 500000), gateway.Cookies);
            var found = await service.GetCustomers(new CustomerSearchRequest { SearchCustByCustNameOrTaxIDRequestDetails = new SearchCustByCustNameOrTaxIDRequestDetails { SearchType = "Name", CustomerSearchTextName = "litware", Address = new CustomerAddress { CountryCodeIso2 = "US" } } }, gateway.Cookies);

            Assert.Equal("Northwind Office Systems", partners.GetPartnerDetailsByPartnerNameDetail.PartnerDetails.Single().Name);
            Assert.Equal(4, states.StateList.Count);
            Assert.Contains("7330", badZip.TransactionResult.Validation[0].ValidationText);
            Assert.Equal("Approve", approved.CreateCreditRequestPPResponseDetail.CreditDecisionCode);
            Assert.Equal("Kim Park", approved.CreateCreditRequestPPResponseDetail.PartnerRepName);
            Assert.Equal("Pending", moreInfo.CreateCreditRequestPPResponseDetail.CreditDecisionCode);
            Assert.NotEqual(approved.CreateCreditRequestPPResponseDetail.CreditApplicationId, moreInfo.CreateCreditRequestPPResponseDetail.CreditApplicationId);
            Assert.Equal("Dallas", found.SearchCustByCustNameOrTaxIDResponseDetails.Single().Address.City);
            var deals = gateway.Deals(1);
            Assert.Equal(new[] { "MORE INFO REQUIRED", "CREDIT REQUEST APPROVED" }, deals.Take(2).Select(d => d.Status));
            Assert.All(deals.Take(2), d => Assert.Equal("Litware Inc", d.CustomerName));
        }
    }
}
