using System;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// A user defined value contains the value and type of the user field as defined by the user
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class UserDefinedValue : BranchedRecordBase
	{
		private UserDefinedField field = null;

		internal DBUserDefinedValue record = new DBUserDefinedValue();

		/// <summary>
		/// Initializes a new instance of the UserDefinedValue class
		/// </summary>
		public UserDefinedValue()
		{
		}

		/// <summary>
		/// Initializes a new instance of the UserDefinedValue class
		/// </summary>
		public UserDefinedValue(long id)
		{
			// Loads the value by its own key.
			record.Get(id);
		}

		/// <summary>
		/// Initializes a new instance of the UserDefinedValue class
		/// </summary>
		/// <param name="userFieldID">ID of UserDefinedField</param>
		/// <param name="tableID">TableID of record</param>
		public UserDefinedValue(int userFieldID, long tableID)
		{
			long id = DBUserDefinedValue.GetID(string.Format("UserDictID = {0} and TableID = {1}", userFieldID, tableID));
			// No match leaves an empty record with ID 0, so a save inserts it.
			if (id != -1)
				record.Get(id);
		}

		/// <summary>
		/// Gets the Unique database key of the UserDefinedValue
		/// </summary>
		public override int ID { get { return Utils.TransitionIntDownCast(record.idUserHistLink); } }
		/// <summary>
		/// Gets the Unique database key of the UserDefinedValue
		/// </summary>
		public override long LongID { get { return record.idUserHistLink; } }

		/// <summary>
		/// Gets the field definition for the user defined value
		/// </summary>
		public UserDefinedField Field
		{
			get
			{
                // The field definition is loaded on first use; a UserDictID of 0 gives null.
                if (field == null && record.UserDictID != 0)
                    field = new UserDefinedField(record.UserDictID);
				return field;
			}

			internal set
			{
				// The cached field and the stored UserDictID are kept in step; null stores 0.
				this.field = value;
				if(value == null)
					record.UserDictID = 0; 
				else
					record.UserDictID = value.ID;
			}
		}

		/// <summary>
		/// Gets the TableID of the record (line or console appointment) to which the user defined value belongs
		/// </summary>
		public long TableID { get { return record.TableID; } internal set { record.TableID = value; } }

		/// <summary>
		/// Gets the value that the user specified as the user defined value
		/// </summary>
		public string Value { get { return record.UserValue; } set { record.UserValue = value; } }

		/// <summary>
		/// Gets the last modified date of the user defined value
		/// </summary>
		public DateTime LastModifiedDate { get { return record.LastModifiedDate; } internal set { record.LastModifiedDate = value; } }

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		/// <summary>
		/// Returns the record ID of a UserDefinedValue based on the given criteria
		/// </summary>
		/// <param name="criteria">The selection criteria</param>
		/// <returns>The record ID if found, -1 otherwise</returns>
		public static long Find(string criteria)
		{
			return DBUserDefinedValue.GetID(criteria);
		}

		/// <summary>
		/// Returns the record ID of a UserDefinedValue based on the given UserDefinedField ID and TableID
		/// </summary>
		/// <param name="userFieldID">ID of UserDefinedField</param>
		/// <param name="tableID">TableID of record</param>
		/// <returns>The record ID if found, -1 otherwise</returns>
		public long FindByFieldAndTableID(int userFieldID, long tableID)
		{
			return UserDefinedValue.Find(string.Format("UserDictID = {0} and TableID = {1}", userFieldID, tableID));
		}

		/// <summary>
		/// Returns a UserDefinedValue instance based on the given criteria
		/// </summary>
		/// <param name="criteria">The selection criteria</param>
		/// <returns>A UserDefinedValue instance loaded from the record found</returns>
		public static UserDefinedValue Get(string criteria)
		{
			// A miss passes -1 as the ID instead of returning null.
			return new UserDefinedValue(Find(criteria));
		}

		/// <summary>
		/// Returns a UserDefinedValue instance based on the given UserDefinedField ID and TableID
		/// </summary>
		/// <param name="userFieldID">ID of UserDefinedField</param>
		/// <param name="tableID">TableID of record</param>
		/// <returns>A UserDefinedValue instance loaded from the record found</returns>
		public UserDefinedValue GetByFieldAndTableID(int userFieldID, long tableID)
		{
			return new UserDefinedValue(FindByFieldAndTableID(userFieldID, tableID));
		}

		/// <summary>
		/// Lists all UserDefinedValue conforming to the given selection criteria
		/// </summary>
		/// <param name="criteria">Selection criteria</param>
		/// <returns>DataTable containing UserDefinedValue values conforming to the given selection criteria</returns>
		public static DataTable List(string criteria)
		{
			return DBUserDefinedValue.List("", criteria);
		}

		/// <summary>
		/// Saves the current UserDefinedValue to the database
		/// </summary>
		protected internal override void OnSave()
		{
			// A missing field or an empty field name is rejected.
			RecordBase.RejectEmpty(this.Field == null ? string.Empty : this.Field.FieldName, "Field name cannot be empty.");

			// LongID is used so keys beyond the int range still update instead of inserting.
			if (this.LongID == 0)
				record.Insert();
			else
				record.Update();
		}

		/// <summary>
		/// Deletes the current UserDefinedValue from the database
		/// </summary>
		/// <exception cref="NotImplementedException">Always thrown</exception>
		protected internal override void OnDelete()
		{
			// Deleting user defined values is not supported through this class.
			throw new NotImplementedException();
		}
	}
}
