/*
 * Wraps one customer discount matrix header row, identified by its description and stored per
 * branch. Instances are created inside the library through the ID or description constructors or
 * through Get and GetByDescription, which return null when Find yields -1. OnSave inserts only
 * when no other header has the same description, and otherwise updates by ID.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class CustomerDiscMatrixHeader: BranchedRecordBase
	{
		#region Private Members
		// create object for working with individual db records
		private DBDrDiscHd record = new DBDrDiscHd();

		#endregion

		#region Constructors

		internal CustomerDiscMatrixHeader()
		{
		}

		internal CustomerDiscMatrixHeader(int id) // constructor
		{
			// initialise the created object with the selected db record
			this.record.Get(id);
		}

		/// <summary>
		/// Looks the header up by exact description; the value is quote-escaped before it is placed
		/// in the filter.
		/// </summary>
		internal CustomerDiscMatrixHeader(string description)
		{
			// initialise the created object with the identified db record
			this.record.Get(DBDrDiscHd.GetID(string.Format("Description = '{0}'", escapeValue(description))));
		}
		#endregion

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
			get {return this.record.idDrDiscHd;}
		}

		public override long LongID
		{
			get { return this.record.idDrDiscHd; }
		}

		public string Place
		{
			get {return this.record.Place;}
			set {this.record.Place = value;}
		}

		public int Position
		{
			get {return this.record.Position;}
			set {this.record.Position = value;}
		}

		public string Description
		{
			get {return this.record.Description;}
			set {this.record.Description = value;}
		}
		#endregion

		public override string ToString()
		{
			// A null or empty description is shown as (Unknown).
			return string.Format("{0}: {1}",
				this.GetType().Name,
				string.IsNullOrEmpty(this.Description) ? "(Unknown)" : this.Description);
		}

		#region Class Methods

		private static string escapeValue(string value)
		{
			// Null becomes an empty string and each single quote is doubled, so Kid's becomes
			// Kid''s and stays inside the quoted literal of the filter.
			return (value ?? string.Empty).Replace("'", "''");
		}

		public static int Find(string criteria)
		{
			return DBDrDiscHd.GetID(criteria);
		}

		public static int FindByDescription(string description)
		{
			return Find(string.Format("Description = '{0}'", escapeValue(description)));
		}

		internal static CustomerDiscMatrixHeader Get(string criteria)
		{
			int id = Find(criteria);
			if (id == -1) // not found
				return null;

			return new CustomerDiscMatrixHeader(id);
		}

		internal static CustomerDiscMatrixHeader GetByDescription(string description)
		{
			int id = Find(string.Format("Description = '{0}'", escapeValue(description)));
			if (id == -1) // not found
				return null;

			return new CustomerDiscMatrixHeader(id);
		}

		///<summary>
		///Saves the object to the database. If the ID is 0 then a new row is created, otherwise the matching object is updated.
		///</summary>
		protected internal override void OnSave()
		{
			// The description is checked for uniqueness only on insert; an update can give a
			// header a description already in use.
			if (this.record.idDrDiscHd == 0) // insert
			{
				if (FindByDescription(this.Description) != -1)
					throw new EvolutionException("A discount matrix header with description '{0}'" +
						" already exists in the database.", this.Description);

				this.record.Insert();
			}
			else // update
				this.record.Update();
		}

		// Implement list methods with specific return types
		public static DataTable List(string criteria)
		{
			return DBDrDiscHd.List(string.Empty, criteria);
		}
		#endregion
	}
}
