/*
 * Maps one row of the PrintGrp table to an object and runs its SQL: loading a row by key or by a
 * caller-written where clause, looking up one key, listing rows into a DataTable, and inserting,
 * updating and deleting. The constructor declares each column with a default through fieldManager,
 * and the properties read and write those values through the fields and readOnlyFields collections
 * from RecordWrapperBase. Each command method opens its connection if it is closed and joins
 * DatabaseContext.DBTransaction when one is set. Insert builds its columns from writableFields and
 * stores the new key, Update sends only modifiedFields and matches on AutoIdx, and the instance
 * Delete matches on each read-only field.
 */
namespace SyreTra.Internal.Database;

using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;

internal class DBPrintGrp : RecordWrapperBase, ICacheable
{
	#region Database field enums

	/// <summary>
	/// Passed to the base class as tableName; the SQL text below names [PrintGrp] directly, so
	/// changing this constant does not change those statements.
	/// </summary>
	public const string TABLENAME = "PrintGrp";
	public const string AUTOIDX = "AutoIdx";
	public const string DESCRIP = "Descrip";
	public const string GRPLIST = "GrpList";
	public const string DOCTYPE = "DocType";
	// system fields
	public const string PRINTGRP_IBRANCHID = "PrintGrp_iBranchID";
	/// <summary>
	/// Created and modified dates and branch and agent ids have getters only in this class.
	/// </summary>
	public const string PRINTGRP_DCREATEDDATE = "PrintGrp_dCreatedDate";
	public const string PRINTGRP_DMODIFIEDDATE = "PrintGrp_dModifiedDate";
	public const string PRINTGRP_ICREATEDBRANCHID = "PrintGrp_iCreatedBranchID";
	public const string PRINTGRP_IMODIFIEDBRANCHID = "PrintGrp_iModifiedBranchID";
	public const string PRINTGRP_ICREATEDAGENTID = "PrintGrp_iCreatedAgentID";
	public const string PRINTGRP_IMODIFIEDAGENTID = "PrintGrp_iModifiedAgentID";
	#endregion

	public DBPrintGrp()
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PrintGrp");
		// Each column gets a default here; Defaults.NullDate marks an unset date, which Insert and
		// Update send to the database as DBNull.
		fieldManager.Declare(AUTOIDX, 0);
		fieldManager.Declare(DESCRIP, string.Empty);
		fieldManager.Declare(GRPLIST, string.Empty);
		fieldManager.Declare(DOCTYPE, 0);
		// System fields
		fieldManager.Declare(PRINTGRP_IBRANCHID, 0);
		fieldManager.Declare(PRINTGRP_DCREATEDDATE, Defaults.NullDate);
		fieldManager.Declare(PRINTGRP_DMODIFIEDDATE, Defaults.NullDate);
		fieldManager.Declare(PRINTGRP_ICREATEDBRANCHID, 0);
		fieldManager.Declare(PRINTGRP_IMODIFIEDBRANCHID, 0);
		fieldManager.Declare(PRINTGRP_ICREATEDAGENTID, 0);
		fieldManager.Declare(PRINTGRP_IMODIFIEDAGENTID, 0);

		// AUTOIDX is declared again with a third argument of true after the other columns; the
		// AutoIdx property reads and writes it through readOnlyFields, the collection the instance
		// Delete matches on.
		fieldManager.Declare(AUTOIDX, 0, true);

		tableName = TABLENAME;
		branchIDFieldName = PRINTGRP_IBRANCHID;
	}

	/// <summary>
	/// A key of 0 throws before any query; any other key goes through Get(int), which throws when
	/// no row matches, so a returned object has had a row read into it.
	/// </summary>
	public static DBPrintGrp GetRecord(int autoIdx)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PrintGrp from PK");

		if (autoIdx == 0) throw new EvolutionDatabaseException("Cannot instantiate PrintGrp with autoIdx == 0");

		DBPrintGrp dbPrintGrp = new DBPrintGrp();
		dbPrintGrp.Get(autoIdx);
		return dbPrintGrp;
	}

	/// <summary>
	/// Turns the key into a where clause; for example 42 becomes "AutoIdx = 42" with surrounding
	/// whitespace, which Get(string) appends after "where".
	/// </summary>
	public override void Get(int autoIdx)
	{
		string criteria = null;
		criteria = string.Format
		(
			@"
				AutoIdx = {0} 
			",
			autoIdx
		);
		Get(criteria);
	}

	/// <summary>
	/// The criteria text is appended as raw SQL after "where"; null or empty criteria throw before
	/// the connection is checked.
	/// </summary>
	public override void Get(string criteria)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting PrintGrp");

		SqlConnection conn = dbConn;
		SqlCommand cmd = new SqlCommand("select top 1 * from [PrintGrp] where ", conn);
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		if (string.IsNullOrEmpty(criteria))
			throw new EvolutionException("Cannot retrieve PrintGrp record without criteria");

		cmd.CommandText += criteria;

		if (conn == null)
			throw new EvolutionDatabaseException("Record (PrintGrp) cannot be retrieved: database connection has not been initialised.");
		if (conn.State == ConnectionState.Closed)
			conn.Open();

		if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
		// The query uses "top 1" with SingleRow and no order by, so when several rows match only
		// one is read, and which one is not fixed.
		SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);

		if (!dr.HasRows)
		{
			// The reader is closed before throwing so the connection is not left with an open
			// reader.
			dr.Close();
			throw new EvolutionDatabaseException("PrintGrp record with '{0}' was not found.", criteria.Trim());
		}
		try
		{
			dr.Read();
			readFields(dr);
		}
		finally
		{
			dr.Close();
		}
	}

	/// <summary>
	/// Shorthand for a lookup with no joins and no ordering.
	/// </summary>
	[DebuggerStepThrough]
	public static int GetID(string criteria)
	{
		return GetID(string.Empty, criteria, string.Empty);
	}

	[DebuggerStepThrough]
	public static int GetID(string joins, string filters, string order)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from PrintGrp");

		SqlConnection conn = dbConn;
		SqlCommand cmd = new SqlCommand(
			@"select top 1 AutoIdx from [PrintGrp] core " +
			joins +
			(filters.Length > 0 ? @" where " + filters : string.Empty) +
			(order.Length > 0 ? " order by " + order : string.Empty)
			, conn);
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		if (conn == null)
			throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

		object res = null;

		if (conn.State == ConnectionState.Closed)
			conn.Open();
		if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
		res = cmd.ExecuteScalar();

		// ExecuteScalar returns null when no row matches, which is reported as -1 instead of
		// throwing.
		if (res == null)
		{
			return -1;
		}
		else
			return (int)res;
	}

	/// <summary>
	/// Shorthand for a listing with no ordering.
	/// </summary>
	[DebuggerStepThrough]
	public static DataTable List(string joins, string filters)
	{
		return List(joins, filters, string.Empty);
	}

	[DebuggerStepThrough]
	public static DataTable List(string joins, string filters, string order)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing PrintGrp");

		SqlConnection conn = dbConn;
		SqlCommand cmd = new SqlCommand(
			@"select * from [PrintGrp] core " +
			joins +
			(filters.Length > 0 ? " where " + filters : string.Empty) +
			(order.Length > 0 ? " order by " + order : string.Empty)
			, conn);
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
		SqlDataAdapter dad = new SqlDataAdapter();
		DataTable dt = new DataTable();

		dad.SelectCommand = cmd;
		if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
		dad.Fill(dt);
		return dt;
	}

	[DebuggerStepThrough]
	public void Insert()
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into PrintGrp");

		SqlConnection conn = dbConn;
		SqlCommand cmd = new SqlCommand("", conn);
		System.Text.StringBuilder sbCommand = new System.Text.StringBuilder();

		// Assemble INSERT statement
		sbCommand.Append("insert into [PrintGrp] (\n");
		bool first = true;
		foreach (string s in writableFields.FieldNames)
		{
			if (first)
				sbCommand.Append("\t ");
			else
				sbCommand.Append("\t,");
			sbCommand.Append(s + "\n");
			first = false;
		}
		sbCommand.Append(")\nvalues (\n");

		first = true;
		foreach (string s in writableFields.FieldNames)
		{
			if (first)
				sbCommand.Append("\t @");
			else
				sbCommand.Append("\t,@");
			sbCommand.Append(s + "\n");
			first = false;
		}
		sbCommand.Append(")\nselect scope_identity() ");

		cmd.CommandText = sbCommand.ToString();

		// Add parameters to SQL statement. Use names as parameter names
		foreach (string s in writableFields.FieldNames)
		{
			// An unset date is sent as DBNull so the column receives NULL, not the NullDate value.
			if (fields[s] is DateTime && (DateTime)fields[s] == Defaults.NullDate)
				cmd.Parameters.AddWithValue("@" + s, DBNull.Value);
			else
				cmd.Parameters.AddWithValue("@" + s, fields[s]);
		}

		if (conn == null)
			throw new EvolutionDatabaseException("Record (PrintGrp) cannot be inserted: database connection has not been initialised.");
		if (conn.State == ConnectionState.Closed)
			conn.Open();
		if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		// scope_identity returns the identity created by this insert as a decimal, hence
		// Convert.ToInt32 before it is stored as the record's key.
		rawFields[AUTOIDX] = Convert.ToInt32(cmd.ExecuteScalar());
	}

	[DebuggerStepThrough]
	public void Update()
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating PrintGrp");

		if (modifiedFields.Count == 0) return;

		SqlConnection conn = DatabaseContext.DBConnection;
		SqlCommand cmd = new SqlCommand("", conn);
		System.Text.StringBuilder sbCommand = new System.Text.StringBuilder();

		// Assemble UPDATE statement
		sbCommand.Append("update [PrintGrp] set\n");
		bool first = true;
		foreach (string s in modifiedFields.FieldNames)
		{
			if (first)
				sbCommand.Append("\t ");
			else
				sbCommand.Append("\t,");
			// Only modified columns appear in the SET list, for example "update [PrintGrp] set\n\t
			// Descrip = @Descrip\nwhere AutoIdx = @AutoIdx".
			sbCommand.Append(s + " = @" + s + "\n");
			first = false;
		}
		sbCommand.Append("where ");
		sbCommand.Append("AutoIdx = @AutoIdx\n");

		cmd.CommandText = sbCommand.ToString();

		// Add parameters to SQL statement. Use names as parameter names; only those that ar actually modified
		foreach (string s in modifiedFields.FieldNames)
		{
			if (fields[s] is DateTime && (DateTime)fields[s] == Defaults.NullDate)
				cmd.Parameters.AddWithValue("@" + s, DBNull.Value);
			else
				cmd.Parameters.AddWithValue("@" + s, fields[s]);
		}
		// The key parameter is added after the loop because the where clause needs it whether or
		// not AutoIdx was modified.
		cmd.Parameters.AddWithValue("@" + AUTOIDX, fields[AUTOIDX]);

		if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (conn == null)
			throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
		if (conn.State == ConnectionState.Closed)
			conn.Open();

		// When OutputSqlToStream is on, the command is handed to AddCommandToStream instead of
		// being run, so the zero-rows check is skipped.
		if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
		else if (cmd.ExecuteNonQuery() == 0)
		{
			throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
	}

	[DebuggerStepThrough]
	public void Delete()
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from PrintGrp");

		SqlConnection conn = dbConn;
		SqlCommand cmd = new SqlCommand("", conn);
		System.Text.StringBuilder sbCommand = new System.Text.StringBuilder();

		// Assemble DELETE statement
		sbCommand.Append("delete from [PrintGrp] where ");
		bool first = true;
		foreach (string s in readOnlyFields.FieldNames)
		{
			if (!first)
				sbCommand.Append("\n\t and ");

			sbCommand.Append(s + " = @" + s + "\n");
			first = false;
		}

		cmd.CommandText = sbCommand.ToString();

		// Add parameters to SQL statement. Use names as fieldnames
		foreach (string s in readOnlyFields.FieldNames)
		{
			cmd.Parameters.AddWithValue("@" + s, fields[s]);
		}

		if (conn == null)
			throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
		if (conn.State == ConnectionState.Closed)
			conn.Open();
		if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
		else if (cmd.ExecuteNonQuery() == 0)
		{
			throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
	}

	[DebuggerStepThrough]
	public static void Delete(int autoIdx)
	{
		Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from PrintGrp");

		SqlConnection conn = dbConn;
		SqlCommand cmd = new SqlCommand("", conn);

		// Assemble DELETE statement
		cmd.CommandText = @"delete from [PrintGrp] 
				where AutoIdx = @AutoIdx ";
		cmd.Parameters.AddWithValue("@AutoIdx", autoIdx);
		if (conn == null)
			throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
		if (conn.State == ConnectionState.Closed)
			conn.Open();
		if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
		cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

		if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmd);
		else if (cmd.ExecuteNonQuery() == 0)
		{
			throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
	}

	/// <summary>
	/// Stored in readOnlyFields, so the key is part of the instance Delete's where clause.
	/// </summary>
	public int AutoIdx
	{
		get
		{
			return (int)readOnlyFields[AUTOIDX];
		}

		set
		{
			readOnlyFields[AUTOIDX] = value;
		}
	}

	public string Descrip
	{
		get
		{
			return (string)fields[DESCRIP];
		}
		set
		{
			// Null is stored as an empty string; a value over 100 characters, such as one of 101,
			// throws and leaves the old value in place.
			if (value == null)
			{
				fields[DESCRIP] = string.Empty;
				return;
			}
			else if (value.Length > 100)
			throw new EvolutionDatabaseException("Property value could not be set. Database field 'Descrip' in table 'PrintGrp' accepts a maximum character length of 100.");


			fields[DESCRIP] = value;
		}
	}

	public string GrpList
	{
		get
		{
			return (string)fields[GRPLIST];
		}
		set
		{
			// Null is stored as an empty string, the same as Descrip.
			if (value == null)
			{
				fields[GRPLIST] = string.Empty;
				return;
			}
			else if (value.Length > 2147483647)
			throw new EvolutionDatabaseException("Property value could not be set. Database field 'GrpList' in table 'PrintGrp' accepts a maximum character length of 2147483647.");


			fields[GRPLIST] = value;
		}
	}

	/// <summary>
	/// No range check; any int is accepted.
	/// </summary>
	public int DocType
	{
		get
		{
			return (int)fields[DOCTYPE];
		}
		set
		{
			fields[DOCTYPE] = value;
		}
	}

	// System Fields
	public int PrintGrp_iBranchID
	{
		get
		{
			return (int)fields[PRINTGRP_IBRANCHID];
		}
		set
		{
			fields[PRINTGRP_IBRANCHID] = value;
		}
	}

	/// <summary>
	/// A DBNull read from the database is returned as Defaults.NullDate, the same value the insert
	/// and update code treats as empty.
	/// </summary>
	public DateTime PrintGrp_dCreatedDate
	{
		get
		{
			return (fields[PRINTGRP_DCREATEDDATE] == DBNull.Value) ? Defaults.NullDate : (DateTime)fields[PRINTGRP_DCREATEDDATE];
		}
	}

	public DateTime PrintGrp_dModifiedDate
	{
		get
		{
			return (fields[PRINTGRP_DMODIFIEDDATE] == DBNull.Value) ? Defaults.NullDate : (DateTime)fields[PRINTGRP_DMODIFIEDDATE];
		}
	}

	/// <summary>
	/// These audit ids are read-only here; nothing in this class assigns them apart from the
	/// constructor defaults.
	/// </summary>
	public int PrintGrp_iCreatedBranchID
	{
		get
		{
			return (int)fields[PRINTGRP_ICREATEDBRANCHID];
		}
	}

	public int PrintGrp_iModifiedBranchID
	{
		get
		{
			return (int)fields[PRINTGRP_IMODIFIEDBRANCHID];
		}
	}

	public int PrintGrp_iCreatedAgentID
	{
		get
		{
			return (int)fields[PRINTGRP_ICREATEDAGENTID];
		}
	}

	public int PrintGrp_iModifiedAgentID
	{
		get
		{
			return (int)fields[PRINTGRP_IMODIFIEDAGENTID];
		}
	}

	/// <summary>
	/// MemberwiseClone copies only references, so the copy gets its own clone of fieldManager and
	/// then calls mapFieldManager on it.
	/// </summary>
	public override object Clone()
	{
		DBPrintGrp clone = MemberwiseClone() as DBPrintGrp;
		clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
		clone.mapFieldManager();
		return clone;
	}
}
