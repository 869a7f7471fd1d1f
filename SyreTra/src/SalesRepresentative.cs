/*
 * Wraps one sales representative row stored per branch, giving typed properties over the
 * DBSalesRep columns. Look-ups by code or name build an escaped filter; Find returns -1 and the
 * Get methods return null when nothing matches. OnSave inserts a new row only when its code is not
 * already taken, and otherwise updates by ID.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class SalesRepresentative: BranchedRecordBase
	{
		#region Private Members
		// create object for working with individual db records
		private DBSalesRep record = new DBSalesRep();

		#endregion

		#region Constructors

		public SalesRepresentative()  // constructor
		{
		}

		public SalesRepresentative(int id) // constructor
		{
			// initialise the created object with the selected db record
			this.record.Get(id);
		}

		/// <summary>
		/// The code is quote-escaped before it is placed in the filter.
		/// </summary>
		public SalesRepresentative(string code)
		{
			// initialise the created object with the identified db record
			this.record.Get(DBSalesRep.GetID(String.Format("code = '{0}'", escapeValue(code))));
		}
		#endregion

		public override string ToString()
		{
			// A null or empty code is shown as (Unknown).
			return string.Format("{0}: {1}",
				this.GetType().Name,
				string.IsNullOrEmpty(this.Code) ? "(Unknown)" : this.Code);
		}
		#region BranchedRecordBase abstract method implementations.
		internal override int getBranchID()
		{
			return this.record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			this.record.BranchID = value;
		}
		#endregion

		#region Publicly Exposed Properties

		public override int ID
		{
			get {return this.record.idSalesRep;}
		}

		public override long LongID
		{
			get { return this.record.idSalesRep; }
		}

		#endregion

		#region Class Methods

		private static string escapeValue(string value)
		{
			// Null becomes an empty string and each single quote is doubled, so Kid's is searched
			// as Kid''s.
			return (value ?? string.Empty).Replace("'", "''");
		}

		public static int Find(string criteria)
		{
			return DBSalesRep.GetID(criteria);
		}

		public static int FindByCode(string code)
		{
			return Find(string.Format("Code = '{0}'", escapeValue(code)));
		}

		/// <summary>
		/// Matches the Name column, which the Description property reads and writes.
		/// </summary>
		public static int FindByName(string name)
		{
			return Find(string.Format("Name = '{0}'", escapeValue(name)));
		}

		public static SalesRepresentative Get(string criteria)
		{
			int id = Find(criteria);
			if (id == -1) // not found
				return null;

			return new SalesRepresentative(id);
		}

		public static SalesRepresentative GetByCode(string code)
		{
			int id = Find(string.Format("Code = '{0}'", escapeValue(code)));
			if (id == -1) // not found
				return null;

			return new SalesRepresentative(id);
		}

		public static SalesRepresentative GetByName(string name)
		{
			int id = Find(string.Format("Name = '{0}'", escapeValue(name)));
			if (id == -1) // not found
				return null;

			return new SalesRepresentative(id);
		}

		///<summary>
		///Saves the object to the database. If the ID is 0 then a new row is created, otherwise the matching object is updated.
		///</summary>
		protected internal override void OnSave()
		{
			if (this.record.idSalesRep == 0) // insert
			{
				// The code is checked for uniqueness only on insert; an update is saved without
				// this check.
				if (FindByCode(this.Code) != -1)
					throw new EvolutionException("A sales representative with code '{0}' already exists in the database.", this.Code);

				this.record.Insert();
			}
			else // update
				this.record.Update();
		}

		// Implement list methods with specific return types
		public static DataTable List(string criteria)
		{
			return DBSalesRep.List(string.Empty, criteria);
		}
		#endregion

		#region Public Properties

		public string Code
		{
			get {return this.record.Code;}
			set {this.record.Code = value;}
		}

		/// <summary>
		/// Exposed as Description but backed by the Name column, so FindByName and GetByName search
		/// this value.
		/// </summary>
		public string Description
		{
			get {return this.record.Name;}
			set {this.record.Name = value;}
		}

		public string Address1
		{
			get {return this.record.Address1;}
			set {this.record.Address1 = value;}
		}

		public string Address2
		{
			get {return this.record.Address2;}
			set {this.record.Address2 = value;}
		}

		public string Address3
		{
			get {return this.record.Address3;}
			set {this.record.Address3 = value;}
		}

		/// <summary>
		/// Address4 is stored in the Entity column.
		/// </summary>
		public string Address4
		{
			get {return this.record.Entity;}
			set {this.record.Entity = value;}
		}

		public string Bank
		{
			// Bank reads and writes the Bank_Account column.
			get {return this.record.Bank_Account;}
			set {this.record.Bank_Account = value;}
		}

		public string Comment1
		{
			get {return this.record.Comment1;}
			set {this.record.Comment1 = value;}
		}

		public string Comment2
		{
			get {return this.record.Comment2;}
			set {this.record.Comment2 = value;}
		}

		public bool OnHold
		{
			// Stored as a Y or N flag: any value other than exactly Y, including null, reads as
			// false, and writing always stores Y or N.
			get {return this.record.Rep_On_Hold == "Y";}
			set {this.record.Rep_On_Hold = value ? "Y" : "N";}
		}
		#endregion
	}
}
