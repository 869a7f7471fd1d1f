using System;
using System.Data;

using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Represents a bank record.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Bank : BranchedRecordBase
	{
		private SyreTra.Internal.Database.DBBankMain record = new SyreTra.Internal.Database.DBBankMain();
		#region Bank

		/// <summary>
		/// Calling this constructor defaults the object's database record to be new and unsaved.
		/// </summary>
		public Bank()
		{

		}
		#endregion

		#region Bank( int )

		/// <summary>
		/// Initializes an instance with the bank with identifier specified.
		/// </summary>
		public Bank(int id)
		{
			record.Get(id);
		}
		#endregion

		#region Bank( string )

		/// <summary>
		/// Initializes an instance with the bank with the name specified.
		/// </summary>
		/// <param name="code">The bank name.</param>
		public Bank(string code)
		{
			// If the name is not found, Get receives the not-found ID from GetID.
			record.Get(DBBankMain.GetID(string.Format("bankname = '{0}'", (code ?? string.Empty).Replace("'", "''"))));
		}
		#endregion

		#region Find

		/// <summary>
		/// Returns the identifier of the bank matching the criteria.
		/// </summary>
		/// <param name="criteria">The SQL where clause.</param>
		public static int Find(string criteria)
		{
			return DBBankMain.GetID(criteria);
		}

		#endregion

		#region FindByName

		/// <summary>
		/// Returns the identifier of the bank with the name specified.
		/// </summary>
		/// <param name="name">The bank name.</param>
		public static int FindByName(string name)
		{
			return Find(string.Concat("BankName = '", (name ?? string.Empty).Replace("'", "''"), "'"));
		}

		#endregion

		#region OnSave

		/// <summary>
		/// Saves to ledger.
		/// </summary>
		/// <exception cref="EvolutionException">If the bank name is empty or a bank with the same name already exists.</exception>
		protected internal override void OnSave()
		{
			RejectEmpty(Name, "Bank name cannot be empty.");
			// The duplicate check runs on update too, where the record's own ID is passed to
			// RejectDuplicate.
			RejectDuplicate(FindByName(Name), new EvolutionException("A bank with name '{0}' already exists.", Name));
			if (ID == 0)
				record.Insert();
			else
				record.Update();
		}

		#endregion

		#region OnDelete

		/// <exception cref="NotImplementedException">You cannot use this method</exception>
		protected internal override void OnDelete()
		{
			throw new NotImplementedException();
		}
		#endregion

		#region List

		/// <exception cref="NotImplementedException">You cannot use this method</exception>
		public static DataTable List(string criteria)
		{
			throw new NotImplementedException();
		}

		#endregion

		#region ID

		/// <summary>
		/// Returns the unique record identifier.
		/// </summary>
		/// <remarks>
		/// Zero (<c>0</c>) means that the record has not yet been saved.</remarks>
		/// <seealso cref="Save()"/>
		public override int ID
		{
			get { return record.Counter; }
		}
		#endregion
		#region LongID
		/// <summary>
		/// Returns the unique record identifier.
		/// </summary>
		/// <remarks>
		/// Zero (<c>0</c>) means that the record has not yet been saved.</remarks>
		/// <seealso cref="Save()"/>
		public override long LongID
		{
			get { return record.Counter; }
		}
		#endregion

		#region BranchID
		/// <summary>
		/// Gets and sets the branch identifier.
		/// </summary>
		internal override int getBranchID()
		{
			return record.BranchID;
		}
		/// <summary>
		/// Gets and sets the branch identifier.
		/// </summary>
		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}
		#endregion

		#region Name

		/// <summary>
		/// Gets or sets the bank name.
		/// </summary>
		public string Name
		{
			get { return record.BankName; }
			set { record.BankName = value; }
		}
		#endregion

		#region BranchCode

		/// <summary>
		/// Gets or sets the branch code.
		/// </summary>
		public string BranchCode
		{
			get { return record.Branch; }
			set { record.Branch = value; }
		}
		#endregion

		#region Active

		/// <summary>
		/// Gets or sets whether the bank is active.
		/// </summary>
		public bool Active
		{
			// Active is stored as "Y" or "N"; any other stored value reads as false.
			get { return record.ActiveBank == "Y"; }
			set { record.ActiveBank = value ? "Y" : "N"; }
		}
		#endregion

		#region Account types

		/// <summary>
		/// The bank account types.
		/// </summary>
		public enum AccountType
		{
			/// <summary>
			/// No account type.
			/// </summary>
			None,
			/// <summary>
			/// Current or cheque
			/// </summary>
			CurrentCheque,
			///<summary>Savings</summary>
			Savings,
			///<summary>Transmission</summary>
			Transmission,
			///<summary>Bond</summary>
			Bond,
			///<summary>Sub-share Absa</summary>
			SubShareABSA,
			///<summary>Sub-share Firstrand</summary>
			SubShareFNB,
			///<summary>Credit card</summary>
			CreditCard,
			///<summary>Wesbank (hire purchase)</summary>
			Wesbank
		}

		/// <summary>
		/// Maps account types to their descriptions.
		/// </summary>
		internal static class BankAccountTypeHelper
		{
			/// <summary>
			/// Returns the description of the account type.
			/// </summary>
			public static string GetDescription(AccountType type)
			{
				// Indexes by the enum value, so typeDescription must follow the AccountType order;
				// a value outside the enum throws.
				return typeDescription[(int)type];
			}
			/// <summary>
			/// Returns the account type with the description, or <see cref="AccountType.None"/>.
			/// </summary>
			public static AccountType Resolve(string description)
			{
				for (int index = 0; index < typeDescription.Length; index++)
				{
					// The match is exact and case-sensitive, and an empty string resolves to None.
					if (typeDescription[index].Equals(description))
						return (AccountType)index;
				}
				return AccountType.None;
			}
			static string[] typeDescription =
			{
				"",
				"Current/Cheque Account",
				"Savings Account",
				"Transmission Account",
				"Bond Account",
				"Sub-share Account (ABSA)",
				"Sub-share Account (FNB)",
				"FNB Credit Card (FirstCard)",
				"Wesbank"
	};
		}
		#endregion
	}
}
