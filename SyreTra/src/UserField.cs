/*
 * Reads user-defined field definitions from _rtblUserDict through DBUserDict's static queries and
 * wraps them as UserField objects tied to a module and table. The program's Module values are
 * translated both ways to the UDFModule numbers stored in iModuleOptions. Table enums become
 * cTableName text through their descriptions, and field names go into the SQL text with single
 * quotes doubled.
 */
using System;
using System.ComponentModel;
using SyreTra.Internal.Database;
using System.Data;

namespace SyreTra
{
	/// <summary>
	/// These numbers are the values stored in iModuleOptions; the declaration order does not follow
	/// the numeric order.
	/// </summary>
	public enum UDFModule
	{
		[Description("Invalid")]
		Invalid = 0,
		[Description("General Ledger")]
		GL = 1,
		[Description("Payables")]
		Payables = 5,
		[Description("Inventory")]
		Inventory = 2,
		[Description("Payroll")]
		Workers = 4,
	}

	#region UserField class

	internal class UserField
    {
        #region Internal members
        internal UserField(Module module, UDFTableName table)
        {
            FieldModule = module;
            FieldTableName = table;
        }
        #endregion Internal members

        #region Public members
        public string FieldName { get; internal set; }

        public string FieldValue { get; internal set; }

        public Module FieldModule { get; private set; }

        public UDFTableName FieldTableName { get; private set; }
        #endregion Public members

        #region Internal functions
        internal static int Find(string criteria)
        {
            return DBUserDict.GetID(criteria);
        }

        /// <summary>
        /// Matches the module's number or 3. Module.AP maps to Payables, so the filter ends
        /// "iModuleOptions in (5,3)"; the result is -1 when nothing matches.
        /// </summary>
        internal static int FindByNameModuleTableName(string name, Module module, UDFTableName table)
        {
            UDFModule udfModule = ReturnUDFModule(module);
            string udfTable = Utils.GetEnumDescription(table);
            return Find(string.Format("cFieldName = '{0}' and cTableName = '{1}' and iModuleOptions in ({2},{3})", EscapeSqlValue(name), udfTable, (int)udfModule, 3));
        }

        /// <summary>
        /// Doubling each quote keeps a name inside its SQL literal: it's becomes it''s.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Any module without a case, including Unknown, maps to Invalid (0).
        /// </summary>
        private static UDFModule ReturnUDFModule(Module module)
        {
            switch (module)
            {
                case Module.GL: return UDFModule.GL;
                case Module.Inventory: return UDFModule.Inventory;
                case Module.AP: return UDFModule.Payables;
                case Module.JobCosting: return UDFModule.Workers;
            }

            return UDFModule.Invalid;
        }

        /// <summary>
        /// Returns on the first row, in name order, whose iModuleOptions has a case; rows holding
        /// other numbers such as 3 are passed over. Gives Unknown if no row qualifies.
        /// </summary>
        internal static Module ReturnModule(string fieldName, UDFTableName table)
        {
            string filter = string.Format("cFieldName = '{0}' and cTableName = '{1}'", EscapeSqlValue(fieldName), Utils.GetEnumDescription(table));
            var userDict = List(filter, "cFieldName");
            foreach (DataRow row in userDict.Rows)
            {
                switch ((UDFModule)row["iModuleOptions"])
                {
                    case UDFModule.GL: return Module.GL;
                    case UDFModule.Inventory: return Module.Inventory;
                    case UDFModule.Payables: return Module.AP;
                    case UDFModule.Workers: return Module.JobCosting;
                    case UDFModule.Invalid: return Module.Unknown;
                }
            }

            return Module.Unknown;
        }

        /// <summary>
        /// Throws only when the field's stored module equals the given module and the name, module
        /// and table lookup still reports no match; fields stored under another module are not
        /// rejected.
        /// </summary>
        internal static void ValidateUserDefinedFields(FieldCollection userFields, Module module, UDFTableName table)
        {
            foreach (string fieldname in userFields.FieldNames)
            {
                if (module == ReturnModule(fieldname, table) && Utils.IsNullOrValue(FindByNameModuleTableName(fieldname, module, table), -1))
                {
                    throw new EvolutionException("Invalid user field: '{0}' on table: '{1}' with module: '{2}' specified.", fieldname, Utils.GetEnumDescription(table), Utils.GetEnumDescription(module));
                }
            }
        }

        internal static UserField[] Select(TransactionBase transaction, UDFTableName table)
        {
            // Any transaction that is not an InventoryTransaction is treated as General Ledger.
            var module = transaction is InventoryTransaction ? Module.Inventory : Module.GL;
            UDFModule udfModule = ReturnUDFModule(module);
            return Select(string.Format("iModuleOptions = {0} and cTableName = '{1}'", (int)udfModule, Utils.GetEnumDescription(table)), "cFieldName", module, table);
        }

        /// <summary>
        /// Returns one UserField per matching row, in sortOrder; each has an empty value for the
        /// caller to fill.
        /// </summary>
        internal static UserField[] Select(string criteria, string sortOrder, Module module, UDFTableName table)
        {
            DataTable dataTable = List(criteria, sortOrder);
            UserField[] userFields = new UserField[dataTable.Rows.Count];
            int i = 0;
            foreach (DataRow row in dataTable.Rows)
            {
                UserField userField = new UserField(module, table);
                userField.FieldName = (string)row["cFieldName"];
                userField.FieldValue = string.Empty;
                userFields[i] = userField;
                i++;
            }
            return userFields;
        }

        public static DataTable List(string criteria, string sortOrder)
        {
            return DBUserDict.List(string.Empty, criteria, sortOrder);
        }

        internal static UserField FieldCollectionToUserField(Module module, UDFTableName table, string name, string value)
        {
            UserField userField = new UserField(module, table);
            userField.FieldName = name;
            userField.FieldValue = Convert.ToString(value);
            return userField;
        }


        #endregion Internal functions
    }

	#endregion
}
