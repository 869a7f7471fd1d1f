namespace SyreTra
{
	using System;
	using System.Runtime.InteropServices;

	using Common;
	using Database = Internal.Database;

	/// <summary>
	/// Represents a Country record.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Country : BranchedRecordBase
	{
		/// <summary>
		/// The row is created empty, and a parameterless Country stays unloaded until a lookup
		/// constructor runs.
		/// </summary>
		private Database.DBCountry record = new Database.DBCountry();

		/// <summary>
		/// Initializes a new instance of the Country class.
		/// </summary>
		public Country()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Country class with a specific database ID.
		/// </summary>
		/// <param name="id">The database key of the country.</param>
		public Country(int id)
		{
			this.record.Get(id);
		}

		/// <summary>
		/// Initializes a new instance of the Country class with a specific name.
		/// </summary>
		/// <param name="name">The name of the country.</param>
		public Country(string name)
		{
			// Apostrophes are doubled so a name like "Cote d'Ivoire" stays inside the SQL literal.
			// A null name is searched as an empty string.
			this.record.Get(Database.DBCountry.GetID(string.Format("cCountryName = '{0}'", (name ?? string.Empty).Replace("'", "''"))));
		}

		/// <summary>
		/// Finds a country using a non-default key.
		/// </summary>
		/// <param name="criteria">The criteria to find the country.</param>
		/// <returns>The database ID of the country found.</returns>
		public static int Find(string criteria)
		{
			// The criteria are used as given, so text values must already be quoted by the caller.
			return Database.DBCountry.GetID(criteria);
		}

		/// <summary>
		/// Gets the ID of the country.
		/// </summary>
		public override int ID
		{
			get
			{
				return this.record.idCountry;
			}
		}

		/// <summary>
		/// Gets the ID of the country.
		/// </summary>
		public override long LongID
		{
			get
			{
				return this.record.idCountry;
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
		/// Gets or sets the country name.
		/// </summary>
		public string Name
		{
			get
			{
				return this.record.cCountryName;
			}
			set
			{
				this.record.cCountryName = value;
			}
		}
	}
}
