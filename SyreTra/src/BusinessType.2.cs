namespace SyreTra
{
	using System;
	using System.Runtime.InteropServices;

	using Common;
	using Database = Internal.Database;

	/// <summary>
	/// Represents a BusinessType record.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class BusinessType : BranchedRecordBase
	{
		/// <summary>
		/// The wrapped row is created empty, so a parameterless instance has no row loaded until
		/// one of the lookup constructors runs.
		/// </summary>
		private Database.DBBusType record = new Database.DBBusType();

		/// <summary>
		/// Initializes a new instance of the BusinessType class.
		/// </summary>
		public BusinessType()
		{
		}

		/// <summary>
		/// Initializes a new instance of the BusinessType class with a specific database ID.
		/// </summary>
		/// <param name="id">The database key of the business type.</param>
		public BusinessType(int id)
		{
			this.record.Get(id);
		}

		/// <summary>
		/// Initializes a new instance of the BusinessType class with a specific name.
		/// </summary>
		/// <param name="type">The name of the business type.</param>
		public BusinessType(string type)
		{
			// Quotes are doubled so a name holding an apostrophe stays inside the SQL literal, and
			// a null name is matched as an empty string.
			this.record.Get(Database.DBBusType.GetID(string.Format("cBusType = '{0}'", (type ?? string.Empty).Replace("'", "''"))));
		}

		/// <summary>
		/// Finds a business type using a non-default key.
		/// </summary>
		/// <param name="criteria">The criteria to find the business type.</param>
		/// <returns>The database ID of the business type found.</returns>
		public static int Find(string criteria)
		{
			// The criteria go to the lookup as written and nothing is escaped, so the caller must
			// quote any text values.
			return Database.DBBusType.GetID(criteria);
		}

		/// <summary>
		/// Gets the ID of the business type.
		/// </summary>
		public override int ID
		{
			get
			{
				return this.record.idBusType;
			}
		}

		/// <summary>
		/// Gets the ID of the business type.
		/// </summary>
		public override long LongID
		{
			get
			{
				// The int key is widened to long, so LongID always equals ID for this type.
				return this.record.idBusType;
			}
		}

		/// <summary>
		/// Gets the branch ID for this object.
		/// </summary>
		/// <returns>The branch ID for this object.</returns>
		internal override int getBranchID()
		{
			return this.record.BranchID;
		}

		/// <summary>
		/// Sets the branch ID for this object.
		/// </summary>
		/// <param name="value">The branch ID.</param>
		internal override void setBranchID(int value)
		{
			this.record.BranchID = value;
		}

		/// <summary>
		/// Gets or sets the business type name.
		/// </summary>
		public string Type
		{
			get
			{
				return this.record.cBusType;
			}
			set
			{
				this.record.cBusType = value;
			}
		}
	}
}
