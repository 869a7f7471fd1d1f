using System;
using System.Data.SqlClient;
using SyreTra.Common;

namespace SyreTra
{
	/// <summary>
	/// Represents an enumerated type that defines the  different Attribute Class Types
	/// </summary>
	public enum AttributeClassType
	{
		/// <summary>
		/// Identifies the Attribute Class Type for Inventory Items
		/// </summary>
		InventoryItem,
		
		/// <summary>
		/// Identifies the Attribute Class Type for General Ledger Accounts
		/// </summary>
		GeneralLedger,
		
		/// <summary>
		/// Identifies the Attribute Class Type for Order Transactions
		/// </summary>
		OrderTransaction
	};
}
