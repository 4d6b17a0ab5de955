/*
 * Models a customer overview submission that creates a credit request: a transaction header plus a
 * detail holding the entering person, representative, customer details, equipment install
 * locations, requested amounts and an existing-customer marker. No class here has a constructor,
 * so every nested object and list is null until assigned and must be built before its fields are
 * set.
 */
using System;
using System.Collections.Generic;


namespace FastPass.Models
  {
    public class CustomerOverviewSubmitRequest
      {
        public TransactionDetail TransactionDetail
          {
            get; set;
          }

        public CreateCreditRequestPPRequestDetail CreateCreditRequestPPRequestDetail
          {
            get; set;
          }

      }

    /// <summary>
    /// Customer identity and contact data; value-type fields default silently, so an unset
    /// DirectCustomer is false and NumberOfEmployees is 0.
    /// </summary>
    public class PPCustomerDetails
      {
        public bool DirectCustomer
          {
            get; set;
          }

        public string FinaceTerm
          {
            get; set;
          }

        public string CustomerContact
          {
            get; set;
          }

        public string CustomerContactFirstName
          {
            get; set;
          }

        public string CustomerContactLastName
          {
            get; set;
          }

        public string CustomerContactEmail
          {
            get; set;
          }

        public string CustomerContactPhone
          {
            get; set;
          }

        public string CustomerLegalName
          {
            get; set;
          }

        public string DoingBusinessAs
          {
            get; set;
          }

        public Address CustomerAddress
          {
            get; set;
          }

        public String Phone
          {
            get; set;
          }

        public string CustomerTaxOrRegistrationId
          {
            get; set;
          }

        public string ObvoriaCustomerNumber
          {
            get; set;
          }

        /// <summary>
        /// DNBNumber is a string here but an int in the customer search results, so copying a
        /// search match into a submission needs a conversion.
        /// </summary>
        public string DNBNumber
          {
            get; set;
          }

        public string SICCode
          {
            get; set;
          }

        public string NAICCode
          {
            get; set;
          }

        public int NumberOfEmployees
          {
            get; set;
          }

      }

    public class PPInstallLocation
      {
        public Address PPAddress
          {
            get; set;
          }
      }

    /// <summary>
    /// Equipment is described only by install locations, each wrapping one Address; a null list is
    /// not replaced by an empty one here.
    /// </summary>
    public class PPEquipment
      {
        public List<PPInstallLocation> PPInstallLocations
          {
            get; set;
          }

      }

    public class PPCreditRequest
      {
        public int PPPromotionOfferingID
          {
            get; set;
          }

        public String PPPromotionOfferingDescription
          {
            get; set;
          }

        public Decimal PPHardwareAmount
          {
            get; set;
          }

        public Decimal PPPrinterAmount
          {
            get; set;
          }

        public Decimal PPSoftwareAmount
          {
            get; set;
          }

        public Decimal PPServicesAmount
          {
            get; set;
          }

        /// <summary>
        /// The total is stored on its own, not computed from the four parts: for hardware 1000,
        /// printer 200, software 300 and services 0 the caller sets 1500 itself, as nothing here
        /// keeps them in step.
        /// </summary>
        public Decimal PPTotalRequestAmount
          {
            get; set;
          }

        public string PPRequestAmountCurrency
          {
            get; set;
          }

        public string PPComments
          {
            get; set;
          }

        public string PPUserDefinedField1
          {
            get; set;
          }
      }

    public class CreateCreditRequestPPRequestDetail
      {
        public SourceEntryPerson SourceEntryPerson
          {
            get; set;
          }

        public RepresentativeInfo RepresentativeInfo
          {
            get; set;
          }

        public PPCustomerDetails PPCustomerDetails
          {
            get; set;
          }

        public PPEquipment PPEquipment
          {
            get; set;
          }

        public PPCreditRequest PPCreditRequest
          {
            get; set;
          }

        /// <summary>
        /// Held as a string, not a bool, so whatever text the caller gives is passed on as is.
        /// </summary>
        public string Existingcustomer
          {
            get; set;
          }
      }
  }
