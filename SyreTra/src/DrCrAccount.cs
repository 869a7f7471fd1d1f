/*
 * Defines an abstract base for debtor and creditor accounts, adding to AccountBase the balance,
 * tax, currency, settlement terms and tax rate members that subclasses must supply. It holds no
 * state or logic of its own. Code that handles customers and suppliers the same way can work
 * through this type.
 */
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Used internally as a base class for customer and supplier
    /// </summary>
    public abstract class DrCrAccount : AccountBase
    {
        /// <summary>
        /// Protected so that only subclasses can construct an instance.
        /// </summary>
        protected DrCrAccount()
        {
        }

        /// <summary>
        /// Returns the current account balance in the default 
        /// currency of the SyreTra system
        /// </summary>
        public abstract double AccountBalance { get; }
        /// <summary>
        /// Indicates whether or not the record should charge tax on transactions. Default is false.
        /// </summary>
        public abstract bool ChargeTax { get; set; }
        /// <summary>
        /// Returns a currency object representing the currency in which the customer deals
        /// </summary>
        public abstract Currency Currency { get; set; }
        /// <summary>
        /// A unique number used to identify a currency
        /// </summary>
        public abstract int CurrencyID { get; set; }
        /// <summary>
        /// Indicates whether or not the customer uses a foreign currency account
        /// </summary>
        public abstract bool IsForeignCurrencyAccount { get; }
        /// <summary>
        /// Returns the current account balance of the customer in their relevant currency
        /// </summary>
        public abstract double ForeignAccountBalance { get; }
        /// <summary>
        /// Contains the default settlement terms for the account
        /// </summary>
        public abstract SettlementTerms DefaultSettlementTerms { get; set; }
        /// <summary>
        /// Contains the tax code of the account
        /// </summary>
        public abstract TaxRate DefaultTaxRate { get; set; }
    }
}
