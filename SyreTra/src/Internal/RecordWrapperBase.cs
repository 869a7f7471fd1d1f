/*
 * Base for objects that hold one database row as named field values. The constructor builds a
 * FieldCollectionManager and caches its collections, plus a separate locked raw collection handed
 * out through Fields. readFields resets the manager and then loads a SqlDataReader or DataRow into
 * the raw collection. Subclasses supply the table name, the branch field name and the Get
 * overloads that the branch lookups call, because the base versions throw.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using SyreTra.Internal.Database;
using System.Data;

namespace SyreTra.Internal
{
	/// <summary>
	/// RecordWrapperBase is a base class that contains the database table and required 
	/// methods to handle get and save operations 
	/// for the Wrapper class.
	/// </summary>
	public abstract class RecordWrapperBase : ICloneable
	{
		protected string tableName = "unknown table";
		/// <summary>
		/// Empty means the table has no branch column: BranchID then reads as -1, and setting it
		/// throws.
		/// </summary>
		protected string branchIDFieldName = "";

		protected FieldCollectionManager fieldManager;
		protected FieldCollection fields;
		protected FieldCollection rawFields;
		protected FieldCollection userFields;
		protected FieldCollection modifiedFields;
		protected FieldCollection readOnlyFields;
		protected FieldCollection writableFields;
		protected FieldCollection lockedRawFields;

		/// <summary>
		/// Both connections are fetched from DatabaseContext on every access, so they follow
		/// whatever connection it currently holds.
		/// </summary>
		protected static SqlConnection dbConn { get { return DatabaseContext.DBConnection; } }
		protected static SqlConnection commConn { get { return DatabaseContext.CommonDBConnection; } }

		#region Modified Properties
		public string TableName
		{
			get
			{
				return this.tableName;
			}
		}

		#endregion

		#region Public Members
		public RecordWrapperBase()
		{
			fieldManager = new FieldCollectionManager(this);
			mapFieldManager();
		}
		protected void mapFieldManager()
		{
			this.fields = this.fieldManager.DefaultFields;
			this.rawFields = this.fieldManager.RawFields;
			this.modifiedFields = this.fieldManager.ModifiedFields;
			this.readOnlyFields = this.fieldManager.ReadOnlyFields;
			this.writableFields = this.fieldManager.WritableFields;
			this.userFields = this.fieldManager.UserFields;

			// Built on the same manager as rawFields but marked locked; this is the collection
			// that Fields returns.
			this.lockedRawFields = new FieldCollection(this.fieldManager, FieldCollectionManager.FieldType.Raw);
			this.lockedRawFields.IsLocked = true;
		}

		/// <summary>
		/// Pass true to lock the field manager
		/// </summary>
		/// <param name="value"></param>
		internal void setReadOnly(bool value)
		{
			this.fieldManager.IsLocked = value;
		}
				
		public FieldCollection Fields
		{
			get
			{
				// Fields exposes the raw values that readFields fills, through a locked collection.
				return this.lockedRawFields;
			}
		}

		public FieldCollection UserFields
		{
			get
			{
				return this.userFields;
			}
		}

		public int BranchID
		{
			get
			{
				if (branchIDFieldName.Length != 0)
					return (int)fields[branchIDFieldName];
				return -1;
			}
			set
			{
				if (branchIDFieldName.Length != 0)
					fields[branchIDFieldName] = value;
				else
					throw new EvolutionException("Branch ID field is not defined for table " + this.TableName);
			}
		}

		protected void readFields(SqlDataReader dr)
		{
			// Reset runs first so the manager starts from its reset state before the new row's
			// values are stored.
			fieldManager.Reset();
			for (int index = 0; index < dr.FieldCount; index++)
			{
				// Null columns are skipped, which leaves those names unset, and so are columns
				// whose names end in _iChangeSetID or _Checksum.
				if (!dr.IsDBNull(index) && !RecordWrapperBase.FieldExclusions(dr.GetName(index)))
					rawFields[dr.GetName(index)] = dr[index];
			}
		}

		protected void readFields(DataRow row)
		{
			fieldManager.Reset();
			foreach (DataColumn col in row.Table.Columns)
			{
				// Unlike the reader overload, no name exclusions apply here; only DBNull columns
				// are skipped.
				if (row[col] != System.DBNull.Value)
					rawFields[col.ColumnName] = row[col];
			}
		}

		protected static bool FieldExclusions(string fieldName)
		{
			String[] exclusions = new String[] { "_iChangeSetID", "_Checksum" };
			foreach (String exclusion in exclusions)
			{
				if (fieldName.EndsWith(exclusion))
					return true;
			}
			return false;
		}

		internal sealed class SourceColumnAttribute : Attribute
		{
			public string FieldName { get; set; }
			public SourceColumnAttribute()
			{
			}
		}

		internal void Get(DataRow dataRow)
		{
			this.readFields(dataRow);
		}

		internal void IncreaseValue(string fieldName, double value)
		{
			SqlCommand cmd = DatabaseContext.DBConnection.CreateCommand();

			// Builds "update [T] set [F] = [F] + @value where" and then adds one equality per
			// read-only field, joined by "and". For read-only fields A and B the tail becomes "[A]
			// = @A and [B] = @B".
			string upd = string.Format("update [{0}] set [{1}] = [{1}] + @value where ", tableName, fieldName);
			cmd.Parameters.AddWithValue("@value", value);
			bool first = true;
			foreach (string name in readOnlyFields.FieldNames)
			{
				if (!first)
					upd += " and ";
				upd += string.Format("[{0}] = @{0}", name);
				cmd.Parameters.AddWithValue("@" + name, readOnlyFields[name]);
				first = false;
			}
			cmd.CommandText = upd;
			DatabaseContext.ExecuteCommandNonQuery(cmd);
		}

		protected List<string> joinLists(List<string> listA, List<string> listB)
		{
			// Copies listA and then listB, in order, into a new list sized to their combined
			// count; neither input list is changed.
			List<string> res = new List<string>(listA.Count + listB.Count);
			foreach (string st in listA)
				res.Add(st);
			foreach (string st in listB)
				res.Add(st);
			return res;
		}

		#endregion Public Members

		#region ICloneable Members

		public virtual object Clone()
		{
			throw new NotImplementedException();
		}

		#endregion ICloneable Members

		#region Public Members

		public virtual void Get(string criteria)
		{
			throw new NotImplementedException();
		}

		public void GetByBranch(int branchID)
		{
			GetByBranch(branchID, null);
		}

		public void GetByBranch(int branchID, string criteria)
		{
			// The branch column is wrapped in IsNull(..., 0), so rows with no branch match branch
			// 0. The condition is ANDed with any non-empty criteria and passed to the virtual
			// Get(string).
			String branchCondition = SqlQueryBuilder.Condition.Equals(SqlQueryBuilder.Utils.IsNull(branchIDFieldName, 0), branchID);
			if (!string.IsNullOrEmpty(criteria))
				Get(SqlQueryBuilder.Condition.And(criteria, branchCondition));
			else
				Get(branchCondition);
		}

		public void GetByBranch(int branchID, string field0, object value0)
		{
			GetByBranch(branchID, field0, value0, null, null);
		}

		public void GetByBranch(int branchID, string field0, object value0, string field1, object value1)
		{
			String criteria = SqlQueryBuilder.Condition.Equals(field0, value0);
			// The second pair is added only when field1 is non-empty, which is how the
			// three-argument overload passes a single condition.
			if (!string.IsNullOrEmpty(field1))
				criteria = SqlQueryBuilder.Condition.And(criteria, SqlQueryBuilder.Condition.Equals(field1, value1));
			GetByBranch(branchID, criteria);
		}

		public virtual void Get(int ID)
		{
			throw new NotImplementedException("Integer accessor not supported for " + this.tableName);
		}

		public virtual void Get(long ID)
		{
			throw new NotImplementedException("Int64 accessor not supported for " + this.tableName);
		}
		#endregion Public Members
	}

	internal class SprocExecutionEventArgs : EventArgs
	{
		public SqlParameterCollection ParameterCollection { get; internal set; }

		public SprocExecutionEventArgs(
		  SqlParameterCollection paramCollection)
			: base()
		{
			this.ParameterCollection = paramCollection;
		}
	}
}
