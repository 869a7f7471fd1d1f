/*
 * Maps delivery address codes and delivery addresses to their database records. A DeliveryAddress
 * belongs to one customer or supplier account, told apart by a stored module number, and to one
 * DeliveryAddressCode. Both links are held as ids in the record and resolved lazily into objects.
 * Address lines are exposed as an Address object that is copied back into the record on save only
 * when marked dirty. OnSave checks the required links and fills in a late account id. It rejects a
 * second address with the same code for the same account, then inserts or updates.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal;
using SyreTra.Internal.Database;
using System.Data;
using System.Runtime.InteropServices;


namespace SyreTra
{
	#region DeliveryAddressCode Class
	/// <summary>
	/// <para>
	/// Detailed information about a customer’s or supplier’s delivery address is required when preparing invoices, purchase orders and quotes. In addition to creating a list of delivery addresses you can also 
	/// define delivery address codes that describe each location. These delivery address codes can also be linked to your various stock locations, so as to indicate a delivery address’ stock location.
	/// </para>
	/// </summary>
	[ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class DeliveryAddressCode : BranchedRecordBase
	{
		#region Fields
		private DBDelAddressCode record = new DBDelAddressCode();
		#endregion
		#region Constructors
		public DeliveryAddressCode() { }
		public DeliveryAddressCode(int id)
		{
			// Takes the record from RecordCacheManager instead of reading it directly, replacing
			// the one created by the field initializer.
			record = (DBDelAddressCode)RecordCacheManager.Fetch(typeof(DBDelAddressCode), id);
		}
		public DeliveryAddressCode(string code)
			: this()
		{
			// Single quotes in the code are doubled so the value stays one SQL string literal; a
			// null code searches for an empty one.
			int id = DBDelAddressCode.GetID("cDelAddressCode = '" + (code ?? string.Empty).Replace("'", "''") + "'");
			if (id == -1)
				throw new EvolutionException("Delivery address code '" + code + "' not found.");
			record = (DBDelAddressCode)RecordCacheManager.Fetch(typeof(DBDelAddressCode), id);
		}
		#endregion
		#region Methods
		protected internal override void OnSave()
		{
			RejectEmpty(this.Code, "A delivery address code requires a code value");
			RejectDuplicate(DeliveryAddressCode.FindByCode(this.Code),
				new EvolutionException("Delivery address code '{0}' already exists", this.Code));

			// A zero id means the record was never inserted.
			if (ID == 0)
				record.Insert();
			else
				record.Update();
		}
		#endregion
		#region Properties
		#region Overriden
		public override int ID { get { return record.IDDelAddressCode; } }
		public override long LongID { get { return record.IDDelAddressCode; } }
		internal override int getBranchID() { return record.BranchID; }
		internal override void setBranchID(int value) { record.BranchID = value; }
		protected internal override void OnDelete() { throw new NotImplementedException(); }
		#endregion
		public string Code
		{
			get { return record.cDelAddressCode; }
			set { record.cDelAddressCode = value; }
		}
		public string Description
		{
			get { return record.cDescription; }
			set { record.cDescription = value; }
		}
		#endregion
		#region Static Methods
		public static int Find(string criteria) { return DBDelAddressCode.GetID(criteria); }
		public static int FindByCode(string code) { return DBDelAddressCode.GetID("cDelAddressCode = '" + (code ?? string.Empty).Replace("'", "''") + "'"); }
		/// <summary>
		/// Returns the first code found with no filter. When the table has none, it creates, saves
		/// and returns one named Main, writing a notice to the console.
		/// </summary>
		internal static DeliveryAddressCode GetDefault()
		{
			int ID = Find(string.Empty);
			if (ID != -1)
				return new DeliveryAddressCode(ID);
			else
			{
				Console.WriteLine("Delivery Address Code generated.");
				DeliveryAddressCode code = new DeliveryAddressCode { Code = "Main" };
				code.Save();
				return code;
			}
		}
		public static DataTable List(string criteria) { return DBDelAddressCode.List("", criteria, "cDelAddressCode"); }
		#endregion
	}
	#endregion
	#region DeliveryAddress Class
	public class DeliveryAddress : BranchedRecordBase
	{
		#region Private Helper
		/// <summary>
		/// These numeric values are what iDCModule stores: 0 for customer (AR) accounts, 1 for
		/// supplier (AP) accounts.
		/// </summary>
		internal enum Module
		{
			Unknown = -1,
			AR = 0,
			AP = 1
		}
		#endregion

		#region Properties

		#region Overriden
		public int AccountID { get { return record.iAccountID; } }
		#endregion
		private DrCrAccount account;
		/// <summary>
		/// Built on first read from iAccountID and iDCModule; stays null when the id is zero or the
		/// module is neither AR nor AP.
		/// </summary>
		public DrCrAccount Account
		{
			get
			{
				if (account == null && record.iAccountID > 0)
				{
					if (record.iDCModule == (int)Module.AR)
						account = new Customer(record.iAccountID);
					else if (record.iDCModule == (int)Module.AP)
						account = new Supplier(record.iAccountID);
				}

				return account;
			}
			// Clearing to null zeroes the account id but leaves the module. An unsaved account
			// stores id 0, which OnSave later replaces with its real id.
			internal set
			{
				if (value == null)
					record.iAccountID = 0;
				else
				{
					record.iAccountID = value.ID;
					if (value is Customer)
						record.iDCModule = (int)Module.AR;
					else if (value is Supplier)
						record.iDCModule = (int)Module.AP;
					else
						throw new EvolutionException("{0} is not a valid type for a delivery address account.", value.GetType());
				}
				account = value;
			}
		}
		#endregion

		internal DBDelAddress record = new DBDelAddress();

		#region Constructors
		public DeliveryAddress() { }
		public DeliveryAddress(int id) { record.Get(id); }
		#endregion
		#region Methods
		public bool IsDefault
		{
			get { return record.bDefault; }
			internal set { record.bDefault = value; }
		}
		#endregion
		#region _Select
		/// <summary>
		/// Lists one account's addresses with the default first, then by description; a null
		/// account gives null, not an empty array.
		/// </summary>
		internal static DeliveryAddress[] _Select(DrCrAccount account)
		{
			if (account == null) { return null; }
			Module module;
			if (account is Customer)
				module = Module.AR;
			else if (account is Supplier)
				module = Module.AP;
			else
				throw new EvolutionException("Invalid account type for delivery address collection.");

			return _Select("iDCModule = " + (int)module + " and iAccountID = " + account.ID, "bDefault desc, cDescription");
		}
		public static DeliveryAddress[] _Select(string criteria) { return _Select(criteria, string.Empty); }
		/// <summary>
		/// Each result row fills a fresh record, so one query yields every address without a fetch
		/// per row.
		/// </summary>
		public static DeliveryAddress[] _Select(string criteria, string sortOrder)
		{
			DataTable table = DeliveryAddress.List(criteria, sortOrder);
			DeliveryAddress[] output = new DeliveryAddress[table.Rows.Count];
			for (int i = 0; i < table.Rows.Count; i++)
			{
				DeliveryAddress da = new DeliveryAddress();
				da.record.Get(table.Rows[i]);
				output[i] = da;
			}

			return output;
		}
		#endregion
		#region Properties
		public int CodeID { get { return record.iDelAddressCodeID; } }
		private DeliveryAddressCode code;
		public DeliveryAddressCode Code
		{
			get
			{
				if (code == null && record.iDelAddressCodeID > 0)
					code = new DeliveryAddressCode(record.iDelAddressCodeID);

				return code;
			}
			// The code must be saved before assignment because only its id is stored; null stores
			// 0.
			set
			{
				RejectUnsaved(value);

				if (value == null)
					record.iDelAddressCodeID = 0;
				else
					record.iDelAddressCodeID = value.ID;

				code = value;
			}
		}

		private Address address;
		public Address Address
		{
			// Built from the record fields and marked clean, so OnSave leaves the record's address
			// fields alone unless this Address is marked dirty.
			get 
			{
				if (address == null)
				{
					address = new Address();
					address.Line1 = record.cDelAddress1;
					address.Line2 = record.cDelAddress2;
					address.Line3 = record.cDelAddress3;
					address.Line4 = record.cDelAddress4;
					address.Line5 = record.cDelAddress5;
					address.PostalCode = record.cDelAddressPC;
					address.IsDirty = false;
				}
				return address;
			}
			// Marks the assigned address dirty so OnSave copies it into the record; assigning null
			// makes the next read rebuild it from the record.
			set 
			{ 
				address = value;
				if (address != null)
					address.IsDirty = true;
			}
		}
		#region Record Stuff
		protected internal override void OnSave()
		{
			RejectNull(Code, "A delivery address requires a code.");
			RejectNull(Account, "A delivery address requires an account.");
			// Covers an account assigned before it was saved; it must be saved by now and its
			// real id is taken before the duplicate check reads it.
			if (AccountID == 0)
			{
				RejectUnsaved(account);
				record.iAccountID = account.ID;
			}
			// The exception argument is built before the check runs, reading Code.Code and
			// Account.Code on every save, which relies on the null checks above. A match means
			// this account already has an address with this code.
			RejectDuplicate(DeliveryAddress.Find(AccountID,
				(DeliveryAddress.Module)record.iDCModule, CodeID),
				generateDuplException());

			// Reading the Address property here creates it if it was never read; in that case it
			// is clean and nothing is copied.
			if (Address.IsDirty)
			{
				record.cDelAddress1 = address.Line1;
				record.cDelAddress2 = address.Line2;
				record.cDelAddress3 = address.Line3;
				record.cDelAddress4 = address.Line4;
				record.cDelAddress5 = address.Line5;
				record.cDelAddressPC = address.PostalCode;
				address.IsDirty = false;
			}
			record.dDelAddressTimeStamp = DateTime.Now;

			if (ID == 0)
			{
				record.Insert();
			}
			else
				record.Update();
		}

		/// <summary>
		/// Formats the module name, so the message says AR or AP, for example: Delivery address
		/// with code 'Main' already exists for AR account 'C001'.
		/// </summary>
		internal EvolutionException generateDuplException()
		{
			return new EvolutionException("Delivery address with code '{0}' already exists for {1} account '{2}'",
				Code.Code, ((Module)record.iDCModule).ToString(), Account.Code);
		}
		protected internal override void OnDelete() { throw new NotImplementedException(); }
		#endregion
		#region Overriden
		public override int ID { get { return record.idDelAddress; } }
		public override long LongID { get { return record.idDelAddress; } }
		internal override int getBranchID()
		{
			return record.BranchID;
		}
		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}
		#endregion
		public string EmailAddress
		{
			get { return record.cEmail; }
			set { record.cEmail = value; }
		}
		public string Telephone1
		{
			get { return record.cDelTelephone1; }
			set { record.cDelTelephone1 = value; }
		}
		public string Telephone2
		{
			get { return record.cDelTelephone2; }
			set { record.cDelTelephone2 = value; }
		}
		public string CellPhone
		{
			get { return record.cDelCellular; }
			set { record.cDelCellular = value; }
		}
		public string Fax
		{
			get { return record.cDelFax; }
			set { record.cDelFax = value; }
		}
		public string Description
		{
			get { return record.cDescription; }
			set { record.cDescription = value; }
		}
		#endregion
		#region Static Methods
		public static int Find(string criteria)
		{
			return DBDelAddress.GetID(criteria);
		}
		/// <summary>
		/// Matches on module, code and account together; a result of -1 means no such address
		/// exists.
		/// </summary>
		internal static int Find(int AccountID, DeliveryAddress.Module mod, int codeID)
		{
			string filter = "iDCModule = " + (int)mod +
				" and iDelAddressCodeID = " + codeID + 
				" and iAccountID = " + AccountID;
			return DBDelAddress.GetID(filter);
		}
		/// <summary>
		/// Defaults to the same order _Select(account) uses: the default address first, then by
		/// description.
		/// </summary>
		public static DataTable List(string criteria)
		{
			return DeliveryAddress.List(criteria, "bDefault desc, cDescription");
		}
		public static DataTable List(string criteria, string sortOrder)
		{
			return DBDelAddress.List(string.Empty, criteria, sortOrder);
		}
		#endregion
	}
	#endregion
}
