using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>	
	///	A collection of UserDefinedField or UserDefinedValue instances.
	///	</summary>
	///	<remarks>
	///	<para>
	///	You should not create an instance of this class yourself.
	///	</para>
	///	<para>
	///	The collection always contains UserDefinedField instances, unless
	///	instantiated internally, to load an existing collection of field
	///	values. 
	///	</para>
	///	</remarks>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class UserDefinedFieldCollection : CollectionBase
	{
		private long owner;
		private string tableName;
		private DocumentType docType;

		internal UserDefinedFieldCollection()
		{
		}

		internal UserDefinedFieldCollection(TableName tableName, DocumentType docType, long tableID)
		{
			owner = tableID;
			this.tableName = Enum.GetName(tableName.GetType(), tableName);
			this.docType = docType;
			
			// Fields are loaded only when the table enum value has a name.
			if(this.tableName != string.Empty)
				loadUserDefinedFields();

		}

		/// <summary>
		/// Gets the collection concatenated into a single string.
		/// </summary>
		/// <remarks>
		/// <para>
        /// This property is to assist with the _eSetupRecordset method - any order
        /// of fields can be used in the concatenated string.
        /// </para>
		/// </remarks>
		internal string ConcatUDFCollection
		{
			get
			{
				StringBuilder retVal = new StringBuilder();
		
				foreach (UserDefinedField userField in this.InnerList)
				{	
					// The first entry has no leading comma, so the result reads [a]='x',[b]='y'.
					String separator = String.IsNullOrEmpty(retVal.ToString()) 
						? "[" + userField.UDFlineFieldName + "]" : ",[" + userField.UDFlineFieldName + "]";
					// Quotes are doubled inside each value so it stays one SQL literal; a null
					// value gives ''.
					string concatValue = "'" + Convert.ToString(userField.FieldValue)?.Replace("'", "''") + "'";
					retVal.Append(string.Format("{0}{1}{2}", separator, "=", concatValue));
				}

				// An empty collection gives the empty string.
				if(Utils.IsNullOrValue<int>(retVal.Length, 0))
					return String.Empty;
				else
					return retVal.ToString();
			}
		}
        /// <summary>
        /// Gets the UserDefinedField instance associated with the given udf instance
        /// </summary>
        private UserDefinedField this[UserDefinedField userField]
        {
            get
            {
                foreach (UserDefinedField userElm in InnerList)
                {
                    // Field names are compared case-sensitively, and a miss returns a blank field
                    // instead of null.
                    if (string.Compare(userElm.FieldName, userField.FieldName) == 0)
                        return userElm;
                }
                return new UserDefinedField();
            }
        }

        /// <summary>
        /// Gets the associated UserDefinedField instance with the given fieldName
        /// </summary>
        /// <param name="fieldName">The UserDefinedField name</param>
        /// <returns>A UserDefinedField with the given fieldName</returns>
        public UserDefinedField this[string fieldName]
        {
            get { return this[new UserDefinedField(fieldName)]; }
        }

        /// <summary>
        /// Gets the associated UserDefinedValue instance with the given index (works for existing collection)
        /// </summary>
        public UserDefinedValue this[long index]
        {
            get
            {
                // Only the upper bound is checked; a negative index goes on to InnerList.
                if (Count < index + 1)
                    throw new EvolutionException("Invalid value index supplied");
                return InnerList[(int)index] as UserDefinedValue;
            }
        }

		private void loadUserDefinedFields()
		{
			InnerList.Clear();
			foreach (DataRow row in UserDefinedField.ListByTableName(tableName, docType).Rows)
			{
				// Each field is created for this owner's table ID, so it carries that record's
				// value.
				InnerList.Add(new UserDefinedField(Convert.ToInt32(row["idUserDict"]), owner));
			}
		}

		internal void Save(long tableID)
		{
			foreach (UserDefinedField userField in this.InnerList)
			{
				// The table ID is stamped on every field before saving, so new owners get their
				// key here.
				userField.TableID = tableID;
				userField.Save();
			}
		}

		/// <summary>
		///  Performs additional custom processes before removing the specified Object from the collection
		/// </summary>
		protected override void OnRemove(int index, object value)
		{
			UserDefinedValue userValue = this[index];
			if (userValue != null)
				userValue.Value = value.ToString();
		}

		/// <summary>
		/// Add a UserDefinedField to the collection
		/// </summary>		
		internal void Add(UserDefinedField userField)
		{
			InnerList.Add(userField);
		}

		/// <summary>
		/// Add a FieldCollection, which contains UserDefinedFields, to the collection
		/// </summary>
		internal void Add(FieldCollection userFields, Module module, UDFTableName table)
		{
			InnerList.Clear();

			foreach (string fieldname in userFields.FieldNames)
			{
				Module mod = UserDefinedField.ReturnModule(fieldname, UDFTableName.InvoiceLine);
				// Fields are kept for the given module or for InventoryGL; the module is looked up
				// under the InvoiceLine table whatever table is passed.
				if(module.Equals(mod) | mod.Equals(Module.InventoryGL))
				Add(UserDefinedField.FieldCollectionToUserField(module, table, fieldname, Convert.ToString((userFields[fieldname]))));
			}
		}

		/// <summary>
		/// Returns a cloned version of the collection
		/// </summary>
		public object Clone()
		{
			UserDefinedFieldCollection clone = new UserDefinedFieldCollection();
			foreach (UserDefinedField userField in this)
			{
				// Each field is cloned, so edits to the copy never reach the original.
				clone.InnerList.Add(userField.Clone());
			}
			return clone;
		}
	}
}
