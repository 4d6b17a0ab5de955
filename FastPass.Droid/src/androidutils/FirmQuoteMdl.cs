/*
 * Keeps the current quick, firm and detail quote inputs in static properties that track changes.
 * Each setter compares the new value with the stored one. Only when they differ does it store the
 * new value and set that class's changed flag to true, so repeating a value does nothing. The
 * setters never clear the flags, so a caller resets one through QQInputsChanged, FQInputsChanged
 * or DQInputsChanged with false. The product-list setters decide whether the list changed by
 * comparing counts and then contents.
 */
using System.Collections.Generic;
using System.Linq;
using FastPass.Models;

namespace FastPass.Droid.androidutils
{
    /// <summary>
    /// Tracks eight quick-quote inputs and has no product list.
    /// </summary>
    public static class QuickQuoteMdl
    {
        private static string _leaseType;
        private static string _leaseTerm;
        private static string _paymentFrequency;
        private static string _commision;
        private static decimal _repaymentAmount;
        private static decimal _hardware;
        private static decimal _printer;
        private static decimal _services;

        /// <summary>
        /// The flag is public, so it can also be read or written directly. QQInputsChanged performs
        /// the same assignment.
        /// </summary>
        public static bool isQQInputsChanged = false;
        public static void QQInputsChanged(bool status)
        {
            isQQInputsChanged = status;
        }

        public static string LeaseType
        {
            get { return _leaseType; }
            set
            {
                // String == compares by ordinal value, so null and "" count as different. Setting
                // "" over an unset null therefore sets the flag.
                if (value == _leaseType)
                    return;
                _leaseType = value;
                QQInputsChanged(true);

            }
        }

        public static string LeaseTerm
        {
            get { return _leaseTerm; }
            set
            {
                if (value == _leaseTerm)
                    return;
                _leaseTerm = value;
                QQInputsChanged(true);

            }
        }

        public static string PaymentFrequency
        {
            get { return _paymentFrequency; }
            set
            {
                if (value == _paymentFrequency)
                    return;
                _paymentFrequency = value;
                QQInputsChanged(true);

            }
        }

        /// <summary>
        /// Commission is kept as a string here, while the amounts below are decimals.
        /// </summary>
        public static string Commision
        {
            get { return _commision; }
            set
            {
                if (value == _commision)
                    return;
                _commision = value;
                QQInputsChanged(true);

            }
        }

        public static decimal HardwareAmt
        {
            get { return _hardware; }
            set
            {
                // Decimal == compares numeric value and ignores scale. Setting 5.00m over a stored
                // 5.0m counts as no change, the flag stays as it is, and the stored 5.0m is kept.
                if (value == _hardware)
                    return;
                _hardware = value;
                QQInputsChanged(true);

            }
        }

        public static decimal PrinterAmt
        {
            get { return _printer; }
            set
            {
                if (value == _printer)
                    return;
                _printer = value;
                QQInputsChanged(true);
            }
        }

        public static decimal ServicesAmt
        {
            get { return _services; }
            set
            {
                if (value == _services)
                    return;
                _services = value;
                QQInputsChanged(true);
            }
        }

        public static decimal RepaymentAmount
        {
            get { return _repaymentAmount; }
            set
            {
                if (value == _repaymentAmount)
                    return;
                _repaymentAmount = value;
                QQInputsChanged(true);

            }
        }
    }

    /// <summary>
    /// Tracks firm-quote inputs and adds program type, product count, total and products to the
    /// fields that QuickQuoteMdl has.
    /// </summary>
    public static class FirmQuoteMdl
    {
        private static string _leaseType;
        private static string _leaseTerm;
        private static string _paymentFrequency;
        private static string _programType;
        private static string _commision;
        private static int _productCount;

        private static decimal _firmtotalAmount;


        /// <summary>
        /// Starts as an empty list, so the first Products assignment can compare counts without a
        /// null check.
        /// </summary>
        private static List<AddProductDetails> _products = new List<AddProductDetails>();

        /// <summary>
        /// Only the setters below set this to true. Clearing it takes an explicit
        /// FQInputsChanged(false) or a direct assignment.
        /// </summary>
        public static bool isFQInputsChanged = false;
        public static void FQInputsChanged(bool status)
        {
            isFQInputsChanged = status;
        }

        public static string LeaseType
        {
            get { return _leaseType; }
            set
            {
                if (value == _leaseType)
                    return;
                _leaseType = value;
                FQInputsChanged(true);

            }
        }

        public static string LeaseTerm
        {
            get { return _leaseTerm; }
            set
            {
                if (value == _leaseTerm)
                    return;
                _leaseTerm = value;
                FQInputsChanged(true);
            }
        }

        public static string PaymentFrequency
        {
            get { return _paymentFrequency; }
            set
            {
                if (value == _paymentFrequency)
                    return;
                _paymentFrequency = value;
                FQInputsChanged(true);

            }
        }

        public static string Commision
        {
            get { return _commision; }
            set
            {
                if (value == _commision)
                    return;
                _commision = value;
                FQInputsChanged(true);

            }
        }

        public static string ProgramType
        {
            get { return _programType; }
            set
            {
                if (value == _programType)
                    return;
                _programType = value;
                FQInputsChanged(true);
            }
        }

        public static int ProductCount
        {
            get { return _productCount; }
            set
            {
                if (value == _productCount)
                    return;
                _productCount = value;
                FQInputsChanged(true);
            }
        }

        public static decimal FirmtotalAmount
        {
            get { return _firmtotalAmount; }
            set
            {
                if (value == _firmtotalAmount)
                    return;
                _firmtotalAmount = value;
                FQInputsChanged(true);
            }
        }



        /// <summary>
        /// The getter returns the stored list itself. Adding to it or removing from it in place
        /// bypasses the setter and leaves the flag unchanged.
        /// </summary>
        public static List<AddProductDetails> Products
        {
            get { return _products; }
            set
            {
                // Different counts always count as a change. For example, 2 stored items replaced
                // by 3 sets the flag and replaces the list. A null value throws at value.Count.
                if(value.Count!= _products.Count)
                {
                    FQInputsChanged(true);
                    _products = value;
                    return;
                }
                else
                {
                    // With equal counts, Except yields distinct items of value that are not found
                    // in the stored list, using AddProductDetails equality. One new item gives 1,
                    // which flags and replaces the list. If every item is found, the old list is
                    // kept and the flag is untouched. Because Except works on sets, [a, a] against
                    // a stored [a, b] also gives 0.
                    var inputsModified = value.Except(_products).ToList().Count;
                    if (inputsModified > 0)
                    {
                        FQInputsChanged(true);
                        _products = value;
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Mirrors FirmQuoteMdl without ProgramType, with its own total field and its own flag.
    /// </summary>
    public static class DetailQuoteMdl
    {
        private static string _leaseType;
        private static string _leaseTerm;
        private static string _paymentFrequency;
        private static string _commision;
        private static int _productCount;

        private static decimal _DQTotalAmount;


        /// <summary>
        /// Starts as an empty list for the same reason as FirmQuoteMdl._products: the first count
        /// comparison needs a non-null list.
        /// </summary>
        private static List<AddProductDetails> _products = new List<AddProductDetails>();

        public static bool isDQInputsChanged = false;
        public static void DQInputsChanged(bool status)
        {
            isDQInputsChanged = status;
        }

        public static string LeaseType
        {
            get { return _leaseType; }
            set
            {
                if (value == _leaseType)
                    return;
                _leaseType = value;
                DQInputsChanged(true);

            }
        }

        public static string LeaseTerm
        {
            get { return _leaseTerm; }
            set
            {
                if (value == _leaseTerm)
                    return;
                _leaseTerm = value;
                DQInputsChanged(true);
            }
        }

        public static string PaymentFrequency
        {
            get { return _paymentFrequency; }
            set
            {
                if (value == _paymentFrequency)
                    return;
                _paymentFrequency = value;
                DQInputsChanged(true);

            }
        }

        public static string Commision
        {
            get { return _commision; }
            set
            {
                if (value == _commision)
                    return;
                _commision = value;
                DQInputsChanged(true);

            }
        }

        public static int ProductCount
        {
            get { return _productCount; }
            set
            {
                if (value == _productCount)
                    return;
                _productCount = value;
                DQInputsChanged(true);
            }
        }

        public static decimal DQTotalAmount
        {
            get { return _DQTotalAmount; }
            set
            {
                if (value == _DQTotalAmount)
                    return;
                _DQTotalAmount = value;
                DQInputsChanged(true);
            }
        }



        /// <summary>
        /// Same replacement rules as FirmQuoteMdl.Products: a count difference, or at least one
        /// item not found in the stored list, flags and replaces it. An in-place edit of the
        /// returned list is not detected.
        /// </summary>
        public static List<AddProductDetails> Products
        {
            get { return _products; }
            set
            {
                if (value.Count != _products.Count)
                {
                    DQInputsChanged(true);
                    _products = value;
                    return;
                }
                else
                {
                    var inputsModified = value.Except(_products).ToList().Count;
                    if (inputsModified > 0)
                    {
                        DQInputsChanged(true);
                        _products = value;
                        return;
                    }
                }
            }
        }
    }
}
