/*
 * Holds one unit-of-measure row (code, description, category key, round-up flag and branch) and
 * inserts it. Insert binds the fields as parameters, runs the RecordBase insert, then copies the
 * generated key from "@pk" into idUnits, which IDValue exposes.
 */
using System.Data.SqlTypes;
using System.Data;
using SyreTra.Internal.Database.iSeries;
using SyreTra.Internal.Database.SqlServer;

namespace SyreTra.Internal.Database
{
	/// <summary>
	///	Summary description for DBUnits.
	/// </summary>
	internal partial class DBUnits : RecordBase
	{
		#region Data Members
		internal int idUnits;
		internal string cUnitCode;
		internal string cUnitDescription;
		internal int iUnitCategoryID;
		internal bool bUnitRoundUp;
        internal int BranchID;
 
        #endregion
	}

	internal partial class DBUnits
	{
		/// <summary>
		/// Overrides the base implementation, so that the recordID can be obtained when the record is added.
		/// </summary>
		internal override void Insert()
		{
			// The key is bound as "Identity"; for a new unit idUnits is still 0 at this point.
			getSQLParameters();

            base.Insert();

			// Get the pk of the new unit.
			object pk = this.Command.Parameters["@pk"].Value;
			// Cleared so that a later call on this command starts with none of the parameters from
			// this insert.
			this.Command.Parameters.Clear();

			idUnits = (int)pk;
		}

		internal override int IDValue 
		{
			get { return idUnits; }
			set { idUnits = value; }
		}

		private void getSQLParameters()
		{
			Command.Parameters.Add("Identity", SqlDbType.Int).Value = idUnits;
			Command.Parameters.Add("UnitCode", SqlDbType.NChar).Value = cUnitCode;
			Command.Parameters.Add("UnitDescription", SqlDbType.NChar).Value = cUnitDescription;
			Command.Parameters.Add("UnitCategoryID", SqlDbType.Int).Value = iUnitCategoryID;
			Command.Parameters.Add("UnitRoundUp", SqlDbType.Bit).Value = bUnitRoundUp;
            Command.Parameters.Add("BranchID", SqlDbType.Int).Value = BranchID;
        }
    }
}
