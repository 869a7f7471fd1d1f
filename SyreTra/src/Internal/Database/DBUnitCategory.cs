/*
 * Holds one unit-category row (description and branch) and inserts it the same way as the unit
 * record: bind the parameters, run the RecordBase insert, then read the generated key from "@pk"
 * into idUnitCategory.
 */
using System.Data.SqlTypes;
using System.Data;
using SyreTra.Internal.Database.iSeries;
using SyreTra.Internal.Database.SqlServer;

namespace SyreTra.Internal.Database
{
	/// <summary>
	///	Summary description for DBUnitCategory.
	/// </summary>
	internal partial class DBUnitCategory : RecordBase
	{
		#region Data Members
		internal int idUnitCategory;
		internal string cUnitCatDescription;
        internal int BranchID;

        #endregion 
    }

	internal partial class DBUnitCategory
	{
		#region Methods

		/// <summary>
		/// Overrides the base implementation, so that the recordID can be obtained when the record is added.
		/// </summary>
		internal override void Insert()
		{
			getSQLParameters();

            base.Insert();

			// Get the pk of the new unit category.
			object pk = this.Command.Parameters["@pk"].Value;
			this.Command.Parameters.Clear();

			// The cast needs "@pk" to hold a boxed int after the insert; any other value throws.
			idUnitCategory = (int)pk;
		}

		internal override int IDValue 
		{
			get { return idUnitCategory; }
			set { idUnitCategory = value; }
		}

		#endregion 

		private void getSQLParameters()
		{
			Command.Parameters.Add("Identity", SqlDbType.Int).Value = idUnitCategory;
			// Sent as NChar, the fixed-length Unicode SQL type.
			Command.Parameters.Add("UnitCatDescription", SqlDbType.NChar).Value = cUnitCatDescription;
            Command.Parameters.Add("BranchID", SqlDbType.Int).Value = BranchID;
        }
	}
}
