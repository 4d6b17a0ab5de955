/*
 * Holds the state for the DQ screens as static fields, in parallel with CommonClass. The state
 * covers the chosen lease values, amounts, validation and visibility flags, product and category
 * lists, and saved-quote data. Screens share it by reading and writing these fields directly.
 */
using System;
using System.Collections.Generic;
using FastPass.Models;

namespace FastPass.Droid.androidutils
{
    public static class CommonClass_DetailQuote
    {
        /// <summary>
        /// These selection strings are null until a screen assigns them.
        /// </summary>
        public static string DQ_LeaseType;
        public static string DQ_LeaseTerm;
        public static string DQ_Frequency;

        public static decimal DQ_Commission;
        public static decimal DQ_TotalAmount;
        public static decimal DQ_MaxApprovalAmount;


        public static bool isDQFirstScreenValid;
        public static bool isDQSecondScreenValid;

        public static int DQ_ProductCount;
        /// <summary>
        /// Typed as object, so readers must cast it back to whatever id type was stored.
        /// </summary>
        public static object DQ_DetailQuoteId;

        /// <summary>
        /// The option lists start empty, not null, like the other list fields in this class.
        /// </summary>
        public static List<string> DQL_LeaseType = new List<string>();
        public static List<string> DQL_LeaseTerm = new List<string>();
        public static List<string> DQL_Frequency = new List<string>();


        public static bool IsVisibleDQNonStandardTerm = false;

        public static bool IsDQCalculate = false;

        public static decimal DQ_FinalDisplayAmount;

        // Detail Quote Row Exist or not Flags
        public static string DETAIL_QUOTE_ALLOW_IND;
        public static bool IsDetailQuoteVisibile;
        public static bool IsDQ_SecondScreenVisible;

        /// <summary>
        /// Status For Quote Save Or Create Pdf Success
        /// </summary>
        public static string DQ_CreatePDFOrSaveStatus;

        /// <summary>
        /// Starts as an empty string, so it can be used before any assignment.
        /// </summary>
        public static string DQNonStandardTerm = "";

        public static List<AddProductDetails> DQ_ProductList = new List<AddProductDetails>();

        public static bool isDQEditOpen = false;

        public static bool ShowConfigDataOnDetailQuoteClick;

        public static bool DQ_IsSubmitPdf = false;

      
        //savedQuote Amount
        public static decimal SavedQuoteTotalAmout;
        /// <summary>
        /// SavedQuoteTotalAmout and IsQuoteSaved default to 0 and false, so a fresh process reports
        /// no saved quote.
        /// </summary>
        public static bool IsQuoteSaved;
        //SavedQuote Details Products - Saved Under New Node
        public static List<AddProductDetails> SavedProductDetails = new List<AddProductDetails>();
        /// <summary>
        /// Saved lease payment options start as an empty list, matching SavedProductDetails above.
        /// </summary>
        public static List<SaveQuoteLeasePaymentOption> saveQuoteLease = new List<SaveQuoteLeasePaymentOption>();

        public static List<ProductCategoryList> DQ_ProductCategoryList = new List<ProductCategoryList>();

    }
}
