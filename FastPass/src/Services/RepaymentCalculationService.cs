using System;
using System.Collections.Generic;
using FastPass.Models;

namespace FastPass.Services
{
    /// <summary>
    /// Turns the options priced for baseFactor (the configured FactorBasis amount) into the amount
    /// that a wanted repayment can finance. Local arithmetic; no server is asked.
    /// </summary>
    public class RepaymentCalculationService
    {
        /// <summary>
        /// One row per option: QuoteFactor is the option's payment with uplift per unit financed
        /// (AmountIncUplift / baseFactor) and FinanceAmount is repayment / QuoteFactor, rounded to
        /// cents. A zero factor or base gives 0 rather than a division by zero.
        /// </summary>
        public List<RepaymentFactor> CalculateRepaymentAmount(List<LeasePaymentOptions> options, decimal repayment, decimal baseFactor)
        {
            var factors = new List<RepaymentFactor>();
            foreach (LeasePaymentOptions option in options)
            {
                decimal quoteFactor = baseFactor == 0 ? 0 : option.AmountIncUplift / baseFactor;
                factors.Add(new RepaymentFactor
                {
                    LeaseType = option.LeaseType,
                    LeaseTerm = option.LeaseTerm,
                    PaymentFrequency = option.PaymentFrequency,
                    Amount = option.Amount,
                    AmountIncUplift = option.AmountIncUplift,
                    QuoteFactor = quoteFactor,
                    FinanceAmount = quoteFactor == 0 ? 0 : Math.Round(repayment / quoteFactor, 2)
                });
            }
            return factors;
        }
    }
}
