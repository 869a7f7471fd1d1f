using System;
using System.Data;

using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Represents the business class (category) of a customer or supplier account.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class BusinessClass : BranchedRecordBase
	{
		private SyreTra.Internal.Database.DBBusClass record = new SyreTra.Internal.Database.DBBusClass();

		#region BusinessClass

		/// <summary>
		/// Default constructor that creates an unsaved instance of the class.
		/// </summary>
		public BusinessClass()
		{
		}
		#endregion

		#region BusinessClass( int )

		/// <summary>
		/// Constructor that initialises the class with the record with the identifier specified.
		/// </summary>
		public BusinessClass(int id)
		{
			record.Get(id);
		}
		#endregion

		#region BusinessClass( string )

		/// <summary>
		/// Constructor which locates and creates the object with the matching string name.
		/// </summary>
		/// <param name="name">The category or business line name.</param>
		public BusinessClass(string name)
		{
			// Single quotes are doubled so the name is a valid SQL literal; a null name searches
			// for an empty name.
			record.Get(DBBusClass.GetID(string.Format("cBusClass = '{0}'", (name ?? string.Empty).Replace("'", "''"))));
		}
		#endregion

		#region Find

		/// <summary>
		/// Implements a SQL find method.
		/// </summary>
		/// <param name="criteria">The query payload of the select expression.</param>
		/// <returns>The identifier of the matching record.</returns>
		/// <example>
		/// <code>
		/// intResult = Find( "iBusClassID in (1,2,3,4,5)" );
		/// </code>
		/// </example>
		public static int Find(string criteria)
		{
			// Returns the ID of the first match for the raw where clause.
			return DBBusClass.GetID(criteria);
		}

		#endregion

		#region OnSave

		/// <summary>
		/// Saves the object in its current state to the database.
		/// </summary>
		protected internal override void OnSave()
		{
			throw new NotImplementedException();
		}
		#endregion
		#region OnDelete
		/// <summary>
		/// Deletes the object from the database.
		/// </summary>
		protected internal override void OnDelete()
		{
			throw new NotImplementedException();
		}
		#endregion
		#region List

		/// <summary>
		/// Lists business classes. Not supported.
		/// </summary>
		/// <param name="criteria">The query payload of the select expression.</param>
		public DataTable List(string criteria)
		{
			throw new NotImplementedException();
		}
		#endregion

		#region ID

		/// <summary>
		/// Gets the unique identifier of the record.
		/// </summary>
		/// <value>Returns the record identifier or zero if the record has not been saved yet.</value>
		public override int ID
		{
			get { return record.idBusClass; }
		}
		#endregion
		#region LongID
		/// <summary>
		/// Gets the unique identifier of the record.
		/// </summary>
		/// <value>Returns the record identifier or zero if the record has not been saved yet.</value>
		public override long LongID
		{
			get { return record.idBusClass; }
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

		#region Type (bus class)
		/// <summary>
		/// Get or set the the category (business class) of a receivable or payable account (debtor or creditor)
		/// </summary>
		public string Type
		{
			// Type is the stored business class name that the name constructor searches on.
			get { return record.cBusClass; }
			set { record.cBusClass = value; }
		}
		#endregion
	}
}
