/*
 * Product list reply: header, result and a list of product groups that stays null until assigned.
 */
using System.Collections.Generic;

namespace FastPass.Models
  {
    public class FirmQuoteProductResponse
      {
        public TransactionDetail TransactionDetail
          {
            set; get;
          }

        public TransactionResult TransactionResult
          {
            set; get;
          }

        public List<ProductListDetail> ProductListDetails
          {
            set; get;
          }
      }

    /// <summary>
    /// Each group row is four strings, code, name, type and mapping; the mapping is plain text
    /// whose structure is not checked here.
    /// </summary>
    public class ProductListDetail
      {
        public string ProductGroupCode
          {
            set; get;
          }

        public string ProductGroupName
          {
            set; get;
          }

        public string ProductGroupType
          {
            set; get;
          }

        public string ProductMapping
          {
            set; get;
          }
      }
  }
