using System;
using System.Collections;
using System.Collections.Generic;


namespace SyreTra
{
	/// <summary>
	/// Manages user-defined and read-only fields.
	/// </summary>
	public class FieldCollectionManager : ICloneable
	{
		/// <summary>
		/// Names of changed fields in first-change order. setFieldDirty keeps them unique, and
		/// Reset is the only thing that empties the list.
		/// </summary>
		private List<string> modifiedFields = new List<string > ();
		private List<string> readOnlyFields = new List<string > ();
		/// <summary>
		/// Names added through Declare. Any key in fields that is not in this list counts as a user
		/// field.
		/// </summary>
		private List<string> definedFields = new List<string > ();
		/// <summary>
		/// Holds every value by field name. The three name lists only flag keys in this table and
		/// hold no values.
		/// </summary>
		private Hashtable fields = new Hashtable();
		private Internal.RecordWrapperBase wrapper;
		private bool isLocked;
		private FieldCollection userFieldCollection;
		private FieldCollection modifiedFieldCollection;
		private FieldCollection readOnlyFieldCollection;
		private FieldCollection writableFieldCollection;
		private FieldCollection rawFieldCollection;
		private FieldCollection defaultFieldCollection;

		internal FieldCollectionManager(Internal.RecordWrapperBase wrapper)
		{
			this.wrapper = wrapper;
			initCollections();
		}

		/// <summary>
		/// Each collection is built around this manager. Clone calls this again so the copy's
		/// collections point at the copy and not at the original.
		/// </summary>
		private void initCollections()
		{
			userFieldCollection = new FieldCollection(this, FieldType.User);
			modifiedFieldCollection = new FieldCollection(this , FieldType.Modified);
			readOnlyFieldCollection = new FieldCollection(this , FieldType.ReadOnly);
			writableFieldCollection = new FieldCollection(this , FieldType.Writable);
			rawFieldCollection = new FieldCollection(this , FieldType.Raw);
			defaultFieldCollection = new FieldCollection(this, FieldType.Default);
		}

		/// <summary>
		/// Denotes whether the record is locked and read-only.
		/// </summary>
		public bool IsLocked
		{
			get { return isLocked; }
			set { isLocked = value; }
		}

		/// <summary>
		/// Enumerate field names in a field collection type.
		/// </summary>
		/// <param name="type">Field collection type</param>
		public List<string > GetFieldNames(FieldType type)
		{
			// For Modified and ReadOnly the live internal list is returned, so a caller that edits
			// it changes this manager's state.
			List<string > fieldNames = new List<string>();
			switch (type)
			{
				case FieldType.Modified:
					return modifiedFields;
				case FieldType.ReadOnly:
					return readOnlyFields;
				case FieldType.Writable:
					foreach (string key in fields.Keys)
						if (!readOnlyFields.Contains(key))
							fieldNames.Add(key);
					break;
				case FieldType.User:
					foreach (string key in fields.Keys)
						if (!definedFields.Contains(key))
							fieldNames.Add(key);
					break;
				case FieldType.Raw:
					foreach (string key in fields.Keys)
						fieldNames.Add(key);
					break;
			}
			return fieldNames;
		}

		internal int GetFieldCount(FieldType fieldType)
		{
			switch (fieldType)
			{
				case FieldType.Modified:
					return modifiedFields.Count;
				case FieldType.ReadOnly:
					return readOnlyFields.Count;
				case FieldType.Writable:
					// The counts assume every read-only or declared name is also a key in fields.
					// For example, 10 fields with 3 read-only gives 7 writable. Declare always
					// adds the key, so this holds for declared fields.
					return fields.Count - readOnlyFields.Count;
				case FieldType.User:
					return fields.Count - definedFields.Count;
				case FieldType.Raw:
					return fields.Count;
			}
			// Default has no case and falls through to 0.
			return 0;
		}


		/// <summary>
		/// User fields only collection.
		/// </summary>
		public FieldCollection UserFields
		{
			get { return userFieldCollection; }
		}

		/// <summary>
		/// Fields that have been modified.
		/// </summary>
		public FieldCollection ModifiedFields
		{
			get { return modifiedFieldCollection; }
		}

		/// <summary>
		/// Read-only fields only collection.
		/// </summary>
		public FieldCollection ReadOnlyFields
		{
			get { return readOnlyFieldCollection; }
		}

		/// <summary>
		/// All fields except for those identified with read-only flag.
		/// </summary>
		public FieldCollection WritableFields
		{
			get { return writableFieldCollection; }
		}

		/// <summary>
		/// All fields.
		/// </summary>
		public FieldCollection RawFields
		{
			get { return rawFieldCollection; }
		}

		/// <summary>
		/// Fields with the existing values and their associated metadata.
		/// </summary>
		public FieldCollection DefaultFields
		{
			get { return defaultFieldCollection; }
		}

		/// <summary>
		/// Adds a field to the default collection. Fields in this collection do not
		/// undergo modification checking.
		/// </summary>
		internal void Declare(string fieldName, object defaultValue)
		{
			this.Declare(fieldName, defaultValue, false);
		}


		/// <summary>
		/// Adds a field to the default collection. Fields in this collection do not
		/// undergo modification checking.
		/// </summary>
		internal void Declare(string fieldName, object defaultValue, bool readOnlyField)
		{
			// Declaring does not mark the field dirty, so values set while a record loads do not
			// show up in ModifiedFields.
			setFieldDeclared(fieldName);
			fields[fieldName] = defaultValue;
			if (readOnlyField)
				setFieldReadOnly(fieldName);
		}

		/// <summary>
		/// The System.Collections.Hashtable raw fields.
		/// </summary>
		public object this[string fieldName, FieldType fieldType]
		{
			get
			{
				switch (fieldType)
				{
					case FieldType.Modified:
						// A name outside the requested view returns null, which cannot be told
						// apart from a stored null value.
						return modifiedFields.Contains(fieldName) ? fields[fieldName] : null;
					case FieldType.ReadOnly:
						return readOnlyFields.Contains(fieldName) ? fields[fieldName] : null;
					case FieldType.User:
						return definedFields.Contains(fieldName) == false ? fields[fieldName] : null;
					case FieldType.Writable:
						return readOnlyFields.Contains(fieldName) == false ? fields[fieldName] : null;
					default:
						return fields[fieldName];
				}
			}
			set
			{
				// The lock check comes before every write, including ReadOnly and Raw writes.
				if (isLocked)
					throw new EvolutionException("Property value could not be set. Record based on table '{0}' is read-only.", this.wrapper.TableName);
				switch (fieldType)
				{
					case FieldType.Default:
					case FieldType.Modified:
					case FieldType.Writable:
					case FieldType.User:
						// The field is marked dirty even when the new value equals the old one.
						fields[fieldName] = value;
						setFieldDirty(fieldName);
						break;
					case FieldType.ReadOnly:
					// ReadOnly and Raw writes change the value without dirty tracking, so they
					// never appear in ModifiedFields.
					case FieldType.Raw:
						fields[fieldName] = value;
						break;
				}
			}
		}

		private void setFieldDirty(string field)
		{
			if (!modifiedFields.Contains(field))
				modifiedFields.Add(field);
		}

		private void setFieldReadOnly(string field)
		{
			if (!readOnlyFields.Contains(field))
				readOnlyFields.Add(field);
		}

		private void setFieldDeclared(string field)
		{
			if (!definedFields.Contains(field))
				definedFields.Add(field);
		}

		public object Clone()
		{
			// The three name lists and the value table are copied, and the value table copy is
			// shallow.
			FieldCollectionManager f = (FieldCollectionManager)MemberwiseClone();
			f.modifiedFields = new List<string>(modifiedFields);
			f.readOnlyFields = new List<string>(readOnlyFields);
			f.definedFields = new List<string>(definedFields);
			f.fields = (Hashtable)fields.Clone();
			f.initCollections();
			return f;
		}

		/// <summary>
		/// Only the dirty flags are cleared. Values, declared names and read-only names stay.
		/// </summary>
		internal void Reset()
		{
			modifiedFields.Clear();
		}

		#region enum FieldType
		/// <summary>
		/// Contains the field types.
		/// </summary>
		public enum FieldType
		{
			/// <summary>
			/// Fields with the existing values and their associated metadata.
			/// </summary>
			/// <seealso cref="FieldCollectionManager.DefaultFields"/>
			Default,
			/// <summary>
			/// Fields that have been modified.
			/// </summary>
			/// <seealso cref="FieldCollectionManager.ModifiedFields"/>
			Modified,
			/// <summary>
			/// Read-only fields only collection.
			/// </summary>
			/// <seealso cref="FieldCollectionManager.ReadOnlyFields"/>
			ReadOnly,
			/// <summary>
			/// All fields except for those identified with read-only flag.
			/// </summary>
			/// <seealso cref="FieldCollectionManager.WritableFields"/>
			Writable,
			/// <summary>
			/// User fields only collection.
			/// </summary>
			/// <seealso cref="FieldCollectionManager.UserFields"/>
			User,
			/// <summary>
			/// All fields.
			/// </summary>
			/// <seealso cref="FieldCollectionManager.RawFields"/>
			Raw
		}
		#endregion
	}
}
