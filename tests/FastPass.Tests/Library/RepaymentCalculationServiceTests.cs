using System.Collections.Generic;
using FastPass.Models;
using FastPass.Services;
using Xunit;

namespace FastPass.Tests.Library
{
    public class RepaymentCalculationServiceTests
    {
        static List<LeasePaymentOptions> Options(params decimal[] withUplift)
        {
            var options = new List<LeasePaymentOptions>();
            foreach (decimal amount in withUplift)
            {
                options.Add(new LeasePaymentOptions { LeaseType = "FIN", LeaseTerm = "36", PaymentFrequency = "MON", Amount = amount - 1, AmountIncUplift = amount });
            }
            return options;
        }

        [Fact]
        public void RepaymentIsDividedByThePaymentPerUnitFinanced()
        {
            List<RepaymentFactor> rows = new RepaymentCalculationService().CalculateRepaymentAmount(Options(30m, 33.33m, 0m), 300m, 1000m);

            Assert.Equal(3, rows.Count);
            Assert.Equal(0.03m, rows[0].QuoteFactor);
            Assert.Equal(10000m, rows[0].FinanceAmount);
            Assert.Equal(9000.90m, rows[1].FinanceAmount);
            Assert.Equal(0m, rows[2].FinanceAmount);
            Assert.Equal(("FIN", "36", "MON", 29m, 30m), (rows[0].LeaseType, rows[0].LeaseTerm, rows[0].PaymentFrequency, rows[0].Amount, rows[0].AmountIncUplift));
        }

        [Fact]
        public void ZeroBaseFactorFinancesNothing()
        {
            RepaymentFactor row = new RepaymentCalculationService().CalculateRepaymentAmount(Options(30m), 300m, 0m)[0];
            Assert.Equal((0m, 0m), (row.QuoteFactor, row.FinanceAmount));
        }
    }
}
