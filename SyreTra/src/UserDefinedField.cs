/*
 * Holds the user defined field values of one record. The collection loads one UserDefinedField for
 * each field defined for a table name and document type, tied to the owning record's id, and saves
 * them all against a given table id. ConcatUDFCollection turns the fields into a bracketed name =
 * quoted value list with single quotes doubled. UserDefinedValue wraps one stored value row that
 * links a field definition to a table row, is found by field id and table id, and inserts or
 * updates itself on save.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;

using System.Reflection;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// A collection of user defined fields associated with a record.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class UserDefinedFieldCollection : CollectionBase
	{
		private long owner;
		private string tableName;
		private DocumentType docType;

		internal UserDefinedFieldCollection()
		{

		}

		internal UserDefinedFieldCollection( TableName tableName, DocumentType docType, long tableID )
		{

			owner = tableID;
			// The enum member's name becomes the table name used to look up field definitions.
			this.tableName = Enum.GetName( tableName.GetType(), tableName );
			this.docType = docType;
			if ( this.tableName != string.Empty )
				loadUserDefinedFields();
		}

		internal string ConcatUDFCollection
		{
			get
			{
				StringBuilder UDFString = new StringBuilder();

				foreach ( UserDefinedField userField in InnerList )
				{
					// The comma is added only once the builder holds text, so two fields give
					// [A]='1',[B]='2'.
					string fieldName = string.IsNullOrEmpty( UDFString.ToString() ) ? "[" + userField.UDFlineFieldName + "]" : ",[" + userField.UDFlineFieldName + "]";
					// Quotes in the value are doubled, so O'Brien is written as 'O''Brien'.
					string fieldValue = "'" + ( Convert.ToString( userField.FieldValue ) ?? string.Empty ).Replace( "'", "''" ) + "'";

					UDFString.Append( String.Format( "{0}{1}{2}", fieldName, "=", fieldValue ) );
				}

				// An empty collection yields an empty string.
				return !Utils.IsNullOrValue( UDFString.Length, 0 ) ? UDFString.ToString() : string.Empty;
			}
		}
		// retrieves the UDF with the same field name as the specified field
		private UserDefinedField this[UserDefinedField userField]
		{
			get
			{
				foreach ( UserDefinedField field in InnerList )
				{
					// Names compare case-sensitively, and a miss returns a new empty field instead
					// of null, so callers always get an object.
					if ( string.Compare( field.FieldName, userField.FieldName ) == 0 )
						return field;
				}

				return new UserDefinedField();
			}
		}

		public UserDefinedField this[string fieldName]
		{
			get
			{
				return this[new UserDefinedField( fieldName )];
			}
		}

		// retrieves the UDF associated with the specified index in the collection.
		public UserDefinedValue this[long index]
		{
			get
			{
				// The index must be below Count: with 3 items, index 2 is read and index 3 throws.
				if ( Count < index + 1 )
					throw new EvolutionException( "Invalid value index supplied" );
				return InnerList[(int)index] as UserDefinedValue;
			}
		}

		// load the UDFs associated with the subject
		private void loadUserDefinedFields()
		{
			InnerList.Clear();

			DataTable data = UserDefinedField.ListByTableName( tableName, docType );

			foreach ( DataRow row in data.Rows )
			{
				InnerList.Add( new UserDefinedField( Convert.ToInt32( row["idUserDict"] ), owner ) );
			}
		}

		// saves the UDF's to the database
		internal void Save( long tableID )
		{
			foreach ( UserDefinedField field in InnerList )
			{
				// Every field is stamped with the given table id before saving, so fields loaded
				// for an unsaved record can be saved once it has an id.
				field.TableID = tableID;
				field.Save();
			}
		}

		protected override void OnRemove( int index, object value )
		{
			UserDefinedValue userValue = this[index];
			if ( userValue != null )
				userValue.Value = value.ToString();
		}

		// adds a UDF to the collection.
		internal void Add( UserDefinedField userField )
		{
			InnerList.Add( userField );
		}

		// adds a UDF Account to the collection.
		internal void Add( FieldCollection userFields, Module module, UDFTableName table )
		{
			InnerList.Clear();
			foreach ( string fieldName in userFields.FieldNames )
			{
				Module fieldModule = UserDefinedField.ReturnModule( fieldName, UDFTableName.InvoiceLine );
				// Keeps a field when its module matches the requested one or is InventoryGL; the
				// module is always resolved against the InvoiceLine table, whatever table was
				// passed.
				if ( module.Equals( fieldModule ) | fieldModule.Equals( Module.InventoryGL ) )
					Add( UserDefinedField.FieldCollectionToUserField( module, table, fieldName, Convert.ToString( userFields[fieldName] ) ) );
			}
		}

		// clones this collection at this state.
		public object Clone()
		{
			UserDefinedFieldCollection clone = new UserDefinedFieldCollection();

			// Each field is cloned into a collection made with the empty constructor, so the copy
			// has no owner, table name or document type of its own.
			foreach ( UserDefinedField uField in this )
			{
				clone.InnerList.Add( uField.Clone() );
			}
			return clone;
		}
	}

	// Copy of UserDefinedValue; the built copy is UserDefinedValue.cs.
#if SDK_COPIES
	// used for setting and getting UDF for AR accounts
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class UserDefinedValue : BranchedRecordBase
	{
		#region private members
		private UserDefinedField field = null;
		internal DBUserDefinedValue record = new DBUserDefinedValue();
		#endregion

		#region constructors

		/// <summary>
		/// Initializes a new isntance of <see cref="UserDefinedValue"/>.
		/// </summary>
		public UserDefinedValue()
		{
		}

		public UserDefinedValue( long id )
		{
			record.Get( id );
		}

		public UserDefinedValue( int userFieldID, long tableID )
		{
			// With no matching row the record stays empty and ID reads zero.
			long id = DBUserDefinedValue.GetID( string.Format( "UserDictID = {0} and TableID = {1}", userFieldID, tableID ) );

			if ( id != -1 )
				record.Get( id );
		}
		#endregion

		#region public properties
		/// <summary>
		/// Gets the id of the <see cref="UserDefinedValue"/>.
		/// </summary>
		/// <remarks>
		/// If the <see cref="UserDefinedValue"/> is not associated with 
		/// a record in the underlying data file, ID returns zero.
		/// </remarks>
		public override int ID
		{
			get
			{
				// The long id is narrowed through Utils.TransitionIntDownCast, while LongID
				// returns it unchanged.
				return Utils.TransitionIntDownCast( record.idUserHistLink );
			}
		}

		public override long LongID
		{
			get
			{
				return record.idUserHistLink;
			}
		}

		public UserDefinedField Field
		{
			get
			{
				// Loaded from UserDictID on first read; zero leaves it null.
				if ( field == null )
					if ( record.UserDictID != 0 )
						field = new UserDefinedField( record.UserDictID );
				return field;
			}
			internal set
			{
				field = value;
				// Setting null also clears the stored field id to zero.
				if ( value == null )
					record.UserDictID = 0;
				else
					record.UserDictID = value.ID;
			}
		}

		public long TableID
		{
			get
			{
				return record.TableID;
			}
			internal set
			{
				record.TableID = value;
			}
		}

		public string Value
		{
			get
			{
				return record.UserValue;
			}
			set
			{
				record.UserValue = value;
			}
		}

		public DateTime LastModifiedDate
		{
			get
			{
				return record.LastModifiedDate;
			}
			internal set
			{
				record.LastModifiedDate = value;
			}
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID( int value )
		{
			record.BranchID = value;
		}
		#endregion

		// public static methods

		public static long Find( string criteria )
		{
			return DBUserDefinedValue.GetID( criteria );
		}

		public long FindByFieldAndTableID( int userFieldID, long tableID )
		{
			return Find( string.Format( "UserDictID = {0} and TableID = {1}", userFieldID, tableID ) );
		}

		public static new UserDefinedValue Get( string criteria )
		{
			return new UserDefinedValue( Find( criteria ) );
		}

		public UserDefinedValue GetByFieldAndTableID( int userFieldID, long tableID )
		{
			return new UserDefinedValue( FindByFieldAndTableID( userFieldID, tableID ) );
		}

		public static DataTable List( string criteria )
		{
			return DBUserDefinedValue.List( "", criteria );
		}

		protected internal override void OnSave()
		{
			// A field name is required before any write; LongID zero then inserts, otherwise the
			// row is updated.
			RejectEmpty( Field == null ? string.Empty : Field.FieldName, "Field name cannot be empty." );
			if ( LongID == 0 )
				record.Insert();
			else
				record.Update();
		}
	}
#endif
}
