using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// A general AR/AP account object
	/// </summary>
	/// <remarks>
	/// This class contains the members shared by the AR and AP accounts.
	/// </remarks>
	public abstract class DrCrAccount : AccountBase
	{

		#region AccountBalance
		/// <summary>
		/// Gets the account balance.
		/// </summary>
		public abstract double AccountBalance { get; }
		#endregion

		#region ChargeTax
		/// <summary>
		/// Determines whether or not to charge tax on a document.
		/// </summary>
		public abstract bool ChargeTax { get; set; }
		#endregion

		#region Currency
		/// <summary>
		/// Gets or sets the currency of the account.
		/// </summary>
		public abstract Currency Currency { get; set; }
		#endregion

		#region CurrencyID
		/// <summary>
		/// Gets or sets the identifier of the currency of the account.
		/// </summary>
		public abstract int CurrencyID { get; set; }
		#endregion

		#region IsForeignCurrencyAccount
		/// <summary>
		/// Gets a value indicating whether the account is kept in a foreign currency.
		/// </summary>
		/// <value>True if the account currency is not the home currency; else false.</value>
		public abstract bool IsForeignCurrencyAccount { get; }
		#endregion

		#region ForeignAccountBalance
		/// <summary>
		/// Gets the foreign currency balance.
		/// </summary>
		public abstract double ForeignAccountBalance { get; }
		#endregion
		#region DefaultSettlementTerms
		/// <summary>
		/// Gets or sets the default settlement (payment) terms.
		/// Could return null.
		/// </summary>
		public abstract SettlementTerms DefaultSettlementTerms { get; set; }
		#endregion

		#region DefaultTaxRate
		/// <summary>
		/// Gets or sets the default tax rate.
		/// </summary>
		public abstract TaxRate DefaultTaxRate { get; set; }
		#endregion
	}
}
