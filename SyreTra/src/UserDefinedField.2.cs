/*
 * Represents one user-defined field definition loaded from its dictionary record and, optionally,
 * its stored value for one row identified by a table ID. The value is held twice: as a string in
 * udfValue, which Value reads back with a cast chosen by the field type, and in a UserDefinedValue
 * history object that OnSave writes. Static helpers find field IDs by criteria or name, list
 * definitions, narrow invoice-table fields by document prefix, and build lightweight line-field
 * objects that carry only a name and a value.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SyreTra.Internal.Database;
using SyreTra.Internal;

namespace SyreTra
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class UserDefinedField : BranchedRecordBase
	{
		/// <summary>
		/// The definition row; its field type selects the conversion in both SetTypeCast and
		/// GetTypeCast.
		/// </summary>
		DBUserDefinedField record = new DBUserDefinedField();
		protected UserDefinedValue histValue = new UserDefinedValue();
		private string udfValue;
		private long tableID;
		
		public UserDefinedField()
		{
		}

		/// <summary>
		/// Leaves the definition record unloaded, so the object carries only its module and table,
		/// plus whatever line name and value the caller sets.
		/// </summary>
		internal UserDefinedField(Module module, UDFTableName table)
		{
			this.FieldModule = module;
			this.FieldTableName = table;
		}

		public UserDefinedField(int id)
		{
			record.Get(id);
		}

		/// <summary>
		/// The definition must load first because loadValues reads FieldType and cDefaultValue from
		/// it. TableID is set last so it stamps the history value that loadValues has just created.
		/// </summary>
		public UserDefinedField(int id, long tableID)
		{
			record.Get(id);
			loadValues(id, tableID);
			TableID = tableID;
		}

		/// <summary>
		/// Gets the user defined field by using the field name. Exception is thrown if the String.Empty or NULL is passed as the fieldName.
		/// </summary>
		/// <param name="fieldName"></param>
		public UserDefinedField(string fieldName)
		{
			// Quotes are doubled before the name is placed in the criteria, so a'b becomes a''b. A
			// missing name, which GetID reports as -1, throws instead of leaving an empty object.
			int fieldID = DBUserDefinedField.GetID(string.Format("cFieldName = '{0}'", EscapeSqlValue(fieldName)));
			if (fieldID == -1) throw new EvolutionException(string.Format("User defined field '{0}' not found", fieldName));
			record.Get(fieldID);
		}

		private void loadValues(int id, long tableID)
		{
			// Looks up an existing stored value for this field and row; -1 means none exists yet.
			long idHistLink = histValue.FindByFieldAndTableID(id, tableID);
			if (idHistLink != -1)				
			{
				histValue = new UserDefinedValue(idHistLink);				
				udfValue = histValue.Value;
			}
			else
			{
				// With no stored value, a new one is prepared: Date fields start from the current
				// date in yyyy-MM-dd form, and all other types start from the definition's default
				// value. udfValue keeps any value already set and falls back to that default only
				// when it is null.
				histValue = new UserDefinedValue();
				histValue.Field = new UserDefinedField(id);
				histValue.LastModifiedDate = DateTime.Now;
				histValue.Value = FieldType == UDFType.Date ? DateTime.Now.ToString("yyyy-MM-dd") : record.cDefaultValue;
				udfValue = udfValue ?? (FieldType == UDFType.Date ? DateTime.Now.ToString("yyyy-MM-dd") : record.cDefaultValue);
			}
		}

		#region properties

		/// <summary>
		/// Gets the user defined field id.
		/// </summary>
		public override int ID
		{
			get { return record.idUserDict; }
		}


		public override long LongID
		{
			get { return record.idUserDict; }
		}

		/// <summary>
		/// Gets the user defined field name
		/// </summary>
		public string FieldName
		{
			get { return record.cFieldName; }
		}

        /// <summary>
        /// Gets the user defined field name of a Purchase order and Purchase Return line
        /// </summary>
        public string UDFlineFieldName { get; internal set; }

        /// <summary>
        /// Gets the user defined line value of a Purchase order and Purchase return line.
        /// </summary>
        public string FieldValue { get; internal set; }

		/// <summary>
		/// Gets the user defined field module
		/// </summary>
		public Module FieldModule { get; private set; }

		/// <summary>
		/// Gets the user defined field table name
		/// </summary>
		public UDFTableName FieldTableName { get; private set; }

		/// <summary>
		/// Gets the user defined field description
		/// </summary>
		public string Description
		{
			get { return record.cFieldDescription; }
		}

		/// <summary>
		/// Gets or sets the user defined field value.
		/// </summary>
		public object Value
		{
			get { return GetTypeCast(udfValue); }
			// Both copies get the same normalised string, so Value and the saved history stay in
			// step; for an Integer field, setting "12abc" stores "0".
			set { udfValue = SetTypeCast(value); histValue.Value = SetTypeCast(value); }
		}

		/// <summary>
		/// Gets or sets the associated record's ID.
		/// </summary>
		public long TableID
		{
			get { return tableID; }
			// Keeps the history value pointing at the same row as this field.
			internal set { tableID = value; histValue.TableID = value;} 
		}

		/// <summary>
		/// Gets the UDF field type.
		/// </summary>
		public UDFType FieldType
		{
			get { 
				// Any stored type number outside the UDFType enum maps to Unknown, which both
				// casts treat as a plain string.
				if (Enum.IsDefined(typeof(UDFType), record.iFieldType)) return (UDFType)record.iFieldType;
				return UDFType.Unknown;
			}
		}

		#endregion properties

		#region public methods
		#endregion public methods

		#region protected/private methods
		/// <summary>
		/// Converts any input to the string form stored for the field type. Input that does not
		/// parse becomes that type's zero value instead of an error: Integer "0", Double "0", Bool
		/// "False", Date the DateTime.MinValue date. For example, a Bool field given "true" stores
		/// "True".
		/// </summary>
		private string SetTypeCast(object value)
		{
			string val = Convert.ToString(value);
			switch (FieldType)
			{
				case UDFType.String: return val;
				case UDFType.Integer:
				{
					int intValue;
					return int.TryParse(val, out intValue) ? Convert.ToString(intValue) : Convert.ToString(0);
				}	
				case UDFType.Double:
				{
					double doubleValue;
					return double.TryParse(val, out doubleValue) ? Convert.ToString(doubleValue) : Convert.ToString(0.0);
				}	
				case UDFType.Date:
				{
					DateTime dateValue;
					return DateTime.TryParse(val, out dateValue) ? Convert.ToString(dateValue.ToString("yyyy-MM-dd")) : DateTime.MinValue.ToString("yyyy-MM-dd");
				}	
				case UDFType.Bool:
				{
					bool boolValue;
					return bool.TryParse(val, out boolValue) ? Convert.ToString(boolValue) : Convert.ToString(false);
				}			
				case UDFType.LookUpList: return val;
				default: return val;
			}
		}
		/// <summary>
		/// Reverses SetTypeCast by parsing the stored string into an int, double, DateTime or bool.
		/// It returns 0, 0.0, DateTime.MinValue or false when parsing fails, and the raw string for
		/// String, LookUpList and unknown types.
		/// </summary>
		private object GetTypeCast(object value)
		{
			string val = Convert.ToString(value);
			switch (FieldType)
			{
				case UDFType.String: return val;
				case UDFType.Integer:
				{
					int intValue;
					return int.TryParse(val, out intValue) ? intValue : 0;
				}	
				case UDFType.Double:
				{
					double doubleValue;
					return double.TryParse(val, out doubleValue) ? doubleValue : 0.0;
				}	
				case UDFType.Date:
				{
					DateTime dateValue;
                    return DateTime.TryParse(val, out dateValue) ? dateValue : DateTime.MinValue;
				}	
				case UDFType.Bool:
				{
					bool boolValue;
					return bool.TryParse(val, out boolValue) ? boolValue : false;
				}	
				case UDFType.LookUpList: return val;
				default: return val;
			}
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal; null is returned
		/// as null.
		/// </summary>
		private static string EscapeSqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		#endregion protected/private methods
		#region internal abstract method implementations
		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}
		#endregion internal abstract method implementations

		#region static methods

		public static int Find(string criteria)
		{
			return DBUserDefinedField.GetID(criteria);
		}

		public static int FindByFieldName(string fieldName)
		{
			return UserDefinedField.Find(string.Format("cFieldName = '{0}'", EscapeSqlValue(fieldName)));
		}

		public static UserDefinedField Get(string criteria)
		{
			return new UserDefinedField(UserDefinedField.Find(criteria));
		}

		public static UserDefinedField GetByFieldName(string fieldName)
		{
			return new UserDefinedField(UserDefinedField.FindByFieldName(fieldName));
		}

		public static DataTable List(string criteria)
		{
			return DBUserDefinedField.List("", criteria);
		}
		#endregion static methods

        // List all user defined fields for given tableName and return the ids given the document prefix and the correct table name
        public static DataTable ListByTableName(string tableName, DocumentType docType)
        {
            #region Variables
            string certainCriteria = string.Empty;
            string docPrefix = string.Empty;
            #endregion

            // Only the INVNUM table is narrowed by document type: field names are matched with
            // like '%prefix%', so the prefix may appear anywhere in the name, and a type with no
            // prefix gives '%%', which matches every name. Other tables, or an Unknown document
            // type, list all fields of the table.
            if (tableName.Equals("INVNUM", StringComparison.OrdinalIgnoreCase) && docType != DocumentType.Unknown)
            {
                docPrefix = UserDefinedField.GetFieldPrefix(docType);
                certainCriteria = "cTableName = '" + EscapeSqlValue(tableName) + "' and cFieldName like '%" + docPrefix + "%'";
            }
            else
            {
                certainCriteria = "cTableName = '" + EscapeSqlValue(tableName) + "'";
            }

            return DBUserDefinedField.List("", certainCriteria, "core.idUserDict");
        }

        private static string GetFieldPrefix(DocumentType docType)
        {
            // Maps the six supported document types to their UserFieldDocumentType description;
            // any other type gives an empty prefix.
            switch (docType)
            {
                case DocumentType.SalesOrder: return Utils.GetEnumDescription(UserFieldDocumentType.SalesOrder);
                case DocumentType.Invoice: return Utils.GetEnumDescription(UserFieldDocumentType.Invoice);
                case DocumentType.CreditNote: return Utils.GetEnumDescription(UserFieldDocumentType.CreditNote);
				case DocumentType.PurchaseOrder: return Utils.GetEnumDescription(UserFieldDocumentType.PurchaseOrder);
				case DocumentType.GoodsReceivedVoucher: return Utils.GetEnumDescription(UserFieldDocumentType.GoodsReceivedVoucher);
                case DocumentType.ReturnToSupplier: return Utils.GetEnumDescription(UserFieldDocumentType.ReturnToSupplier);
                default: return string.Empty;
            }
        }
        
        #region Record Wrapper Implementations
		protected internal override void OnSave()
		{
			// Saving persists the value through the history object; the definition record is not
			// written here.
			histValue.Save();
		}

		protected internal override void OnDelete()
		{
			throw new NotImplementedException();
		}

		protected internal UserDefinedField Clone()
		{
			// The copy gets its own history value, whose link ID is reset to 0 so that saving the
			// copy inserts a new value and leaves the original's stored value in place.
			UserDefinedField udf = (UserDefinedField)MemberwiseClone();
			udf.record = (DBUserDefinedField)record.Clone();
			udf.histValue = new UserDefinedValue();
			udf.histValue.record = (DBUserDefinedValue)histValue.record.Clone();
			udf.histValue.record.idUserHistLink = 0;
			return udf;
		}

        public static DataTable List(string criteria, string sortOrder)
        {
            return DBUserDefinedField.List(string.Empty, criteria, sortOrder);
        }
        #endregion

        internal static Module ReturnModule(string fieldName, UDFTableName table)
        {
            // Looks up the definition by field name and table description and returns the module
            // for the first row whose iModuleOptions is a recognised value. Rows with other values
            // are skipped, and if none match the result is Unknown.
            DataTable userDict = UserDefinedField.List(string.Format("cFieldName = '{0}' and cTableName = '{1}'", EscapeSqlValue(fieldName), Utils.GetEnumDescription(table)), "cFieldName");

            foreach (DataRow row in userDict.Rows)
            {
                // The column is unboxed to int before the enum cast, so it must hold an int.
                switch ((UDFLineModule)(int)row["iModuleOptions"])
                {
                    case UDFLineModule.GL: return Module.GL;
                    case UDFLineModule.Inventory: return Module.Inventory;
                    case UDFLineModule.InventoryGL: return Module.InventoryGL;
                    case UDFLineModule.Payables: return Module.AP;
                    case UDFLineModule.Workers: return Module.JobCosting;
                    case UDFLineModule.Invalid: return Module.Unknown;
                }
            }

            return Module.Unknown;
        }

        internal static UserDefinedField FieldCollectionToUserField(Module module, UDFTableName table, string name, string value)
        {
            // Builds an unsaved object that holds only the module, table, line field name and
            // value, with no definition record loaded.
            UserDefinedField fieldToArrange = new UserDefinedField(module, table);
            fieldToArrange.UDFlineFieldName = name;
            fieldToArrange.FieldValue = Convert.ToString(value);

            return fieldToArrange;
        }
    }
}
