namespace SyreTra
{
	using System;
	using System.Runtime.InteropServices;

	using Common;
	using Database = Internal.Database;

	/// <summary>
	/// Represents a DeliveryMethod record.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class DeliveryMethod : BranchedRecordBase
	{
		/// <summary>
		/// The row is created empty, so nothing is loaded until one of the lookup constructors
		/// runs.
		/// </summary>
		private Database.DBDelTbl record = new Database.DBDelTbl();

		/// <summary>
		/// Initializes a new instance of the DeliveryMethod class.
		/// </summary>
		public DeliveryMethod()
		{
		}

		/// <summary>
		/// Initializes a new instance of the DeliveryMethod class with a specific database ID.
		/// </summary>
		/// <param name="id">The database key of the delivery method.</param>
		public DeliveryMethod(int id)
		{
			this.record.Get(id);
		}

		/// <summary>
		/// Initializes a new instance of the DeliveryMethod class with a specific name.
		/// </summary>
		/// <param name="description">The description of the delivery method.</param>
		public DeliveryMethod(string description)
		{
			// The description is matched against the method column, with apostrophes doubled to
			// keep it inside the SQL literal. A null description is searched as empty.
			this.record.Get(Database.DBDelTbl.GetID(string.Format("method = '{0}'", (description ?? string.Empty).Replace("'", "''"))));
		}

		/// <summary>
		/// Finds a delivery method using a non-default key.
		/// </summary>
		/// <param name="criteria">The criteria to find the delivery method.</param>
		/// <returns>The database ID of the delivery method found.</returns>
		public static int Find(string criteria)
		{
			// The criteria go to the lookup unescaped, so the caller must quote any text values.
			return Database.DBDelTbl.GetID(criteria);
		}

		/// <summary>
		/// Gets the ID of the delivery method.
		/// </summary>
		public override int ID
		{
			get
			{
				// The Counter column is the key for this type, and ID and LongID both return it.
				return this.record.Counter;
			}
		}

		/// <summary>
		/// Gets the ID of the delivery method.
		/// </summary>
		public override long LongID
		{
			get
			{
				return this.record.Counter;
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
		/// Gets or sets the delivery method description.
		/// </summary>
		public string Description
		{
			get
			{
				return this.record.Method;
			}
			set
			{
				this.record.Method = value;
			}
		}

		/// <summary>
		/// Gets or sets the delivery method comment.
		/// </summary>
		public string Comment
		{
			get
			{
				return this.record.Comment;
			}
			set
			{
				this.record.Comment = value;
			}
		}
	}
}
