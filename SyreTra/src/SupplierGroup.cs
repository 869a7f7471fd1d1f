/*
 * Wraps one DBVenClass row as a supplier group, exposing its columns as properties and writing
 * them back through OnSave. Lookups by code or by free criteria resolve an ID through
 * DBVenClass.GetID. Get and GetByCode turn a result of -1 into null. The GL account and discount
 * matrix properties build their objects lazily from the stored IDs and cache them, and their
 * setters write the new object's ID back into the row. The plain ID setters change the row but
 * leave any cached object as it was.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class SupplierGroup : BranchedRecordBase
	{
		#region Fields

		/// <summary>
		/// Every property reads and writes through this row, and an idVenClass of 0 marks a group
		/// that has not yet been inserted.
		/// </summary>
		Internal.Database.DBVenClass record = new Internal.Database.DBVenClass();
		private GLAccount controlAccount;
		private GLAccount taxControlAccount;
		private SupplierDiscMatrixHeader discMatrixRow;

		#endregion Fields

		#region Constructors

		public SupplierGroup()
		{
		}

		public SupplierGroup(int id)
		{
			record.Get(id);
		}

		public SupplierGroup(string code)
		{
			record.Get(DBVenClass.GetID(String.Format("Code = '{0}'", EscapeQuotes(code))));
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Doubles each single quote so that a code like A'B becomes A''B inside the quoted
		/// criteria text; null passes through as null.
		/// </summary>
		private static string EscapeQuotes(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Passes the criteria text unchanged, so callers must quote and escape values themselves;
		/// Get treats -1 as no match.
		/// </summary>
		public static int Find(string criteria)
		{
			return DBVenClass.GetID(criteria);
		}

		public static int FindByCode(string code)
		{
			return Find(String.Format("Code = '{0}'", EscapeQuotes(code)));
		}

		public static SupplierGroup Get(string criteria)
		{
			int id = Find(criteria);

			if (id == -1)
				return null;
			else
				return new SupplierGroup(id);
		}

		public static SupplierGroup GetByCode(string code)
		{
			int id = Find(String.Format("Code = '{0}'", EscapeQuotes(code)));

			if (id == -1)
				return null;
			else
				return new SupplierGroup(id);
		}

		/// <summary>
		/// The timestamp is set first so that both insert and update store the save time. Only new
		/// rows are checked for a duplicate code.
		/// </summary>
		protected internal override void OnSave()
		{
			record.dGroupTimeStamp = DateTime.Now;

			if (record.idVenClass == 0)
			{
				if (FindByCode(this.Code) != -1)
					throw new EvolutionException("AP Group with code '{0}' already exists.", Code);

				record.Insert();
			}
			else
				record.Update();
		}

		/// <summary>
		/// Uses only the caller's criteria with an empty first argument; this instance's own row
		/// plays no part.
		/// </summary>
		public DataTable List(string criteria)
		{
			return DBVenClass.List(String.Empty, criteria);
		}

		#endregion Methods

		#region Properties

		override public int ID
		{
			get { return record.idVenClass; }
		}

		override public long LongID
		{
			get { return record.idVenClass; }
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		public string Code
		{
			get { return record.Code; }
			set { record.Code = value; }
		}

		public string Description
		{
			get { return record.Description; }
			set { record.Description = value; }
		}

		public int DiscountMatrixRow
		{
			get { return record.DiscMtrxRow; }
			set { record.DiscMtrxRow = value; }
		}

		public DateTime TimeStamp
		{
			get { return record.dGroupTimeStamp; }
			set { record.dGroupTimeStamp = value; }
		}

		public int ControlAccountID
		{
			get { return record.iAccountsIDControlAcc; }
			set { record.iAccountsIDControlAcc = value; }
		}

		public GLAccount ControlAccount
		{
			get
			{
				// Loads the account once, and only when the stored ID is non-zero, so an unset
				// account returns null.
				if (this.controlAccount == null)
					if (record.iAccountsIDControlAcc != 0)
						this.controlAccount = new GLAccount(record.iAccountsIDControlAcc);

				return this.controlAccount;
			}
			set
			{
				this.controlAccount = value;
				// Null stores 0, which the getter reads as no account.
				if (value == null)
					record.iAccountsIDControlAcc = 0;
				else
					record.iAccountsIDControlAcc = value.ID;
			}
		}

		public int TaxControlAccountID
		{
			get { return record.iTaxControlAccID; }
			set { record.iTaxControlAccID = value; }
		}

		public GLAccount TaxControlAccount
		{
			get
			{
				if (this.taxControlAccount == null)
					if (record.iTaxControlAccID != 0)
						this.taxControlAccount = new GLAccount(record.iTaxControlAccID);

				return this.taxControlAccount;
			}
			set
			{
				this.taxControlAccount = value;
				if (value == null)
					record.iTaxControlAccID = 0;
				else
					record.iTaxControlAccID = value.ID;
			}
		}

		public int ForeignProfitAccountID
		{
			get { return record.iAccountsIDProfitAcc; }
			set { record.iAccountsIDProfitAcc = value; }
		}

		public int ForeignLossAccountID
		{
			get { return record.iAccountsIDLossAcc; }
			set { record.iAccountsIDLossAcc = value; }
		}

		/// <summary>
		/// Reads and writes the same column as DiscountMatrixRow.
		/// </summary>
		public int DiscMtrxID
		{
			get { return record.DiscMtrxRow; }
			set { record.DiscMtrxRow = value; }
		}

		public SupplierDiscMatrixHeader DiscountMatrix
		{
			get
			{
				if (this.discMatrixRow == null)
				{
					// Only a positive row ID loads a header; 0 or a negative value returns null.
					if (record.DiscMtrxRow > 0)
						this.discMatrixRow = new SupplierDiscMatrixHeader(record.DiscMtrxRow);
				}

				return this.discMatrixRow;
			}
			set
			{
				this.discMatrixRow = value;
				record.DiscMtrxRow = this.discMatrixRow == null ? 0 : this.discMatrixRow.ID;
			}
		}

		#endregion Properties
	}
}
