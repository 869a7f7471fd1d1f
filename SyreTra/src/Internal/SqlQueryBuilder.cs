/*
 * Assembles SQL Server select statements as text. Callers fill the builder's live lists of fields,
 * tables with their joins, where criteria, grouping, having and ordering, and ToString renders
 * them into one statement in that clause order. The nested collection types format each entry as
 * it is added, so the lists hold ready-made SQL fragments, and the static Condition and Utils
 * helpers build those fragments for criteria. The first entry in Tables is the from table, and
 * every later entry becomes a join with its conditions. Nothing is cached: each ToString call
 * renders the current contents again, after first removing blank entries from the criteria list
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SyreTra.Internal
{
	#region SQL BUILDER

	/// <summary>
	/// Builds MSSQL select queries.
	/// </summary>
	internal class SqlQueryBuilder : System.IDisposable
	{

		/// <summary>
		/// Determine the sort order in a SqlDatabase.Query.
		/// </summary>
		public enum SortOrder
		{
			Ascending,
			Descending
		};

		/// <summary>
		/// Shortcut for the table constructor, so a query can be started and filled in one
		/// expression; the table becomes the first entry in Tables and so the from table.
		/// </summary>
		public static SqlQueryBuilder Query(string tableName)
		{
			return new SqlQueryBuilder(tableName);
		}
		/// <summary>
		/// Determine the type of join in a SqlDatabase.Query.
		/// </summary>
		public enum JoinType
		{
			/// <summary>
			/// Inner is the type of every Join built without an explicit type, and ToString writes
			/// it as a bare join keyword.
			/// </summary>
			Inner,
			Left,
			Right,
			/// <summary>
			/// Types other than Inner are written as their lower-case enum name before join, so
			/// Cross renders as " cross join".
			/// </summary>
			Cross
		};

		/// <summary>
		/// Determine the type of query in a SqlDatabase.Query.
		/// </summary>
		public enum QueryTypes
		{
			/// <summary>
			/// Select is the only query type, so ToString always begins with select.
			/// </summary>
			Select
		}

		/// <summary>
		/// distinct flag in SQL select query
		/// </summary>
		public bool Distinct { get; set; } = false;

		/// <summary>
		/// limit in SQL select query.
		/// </summary>
		public int Limit { get; set; } = 0;

		/// <summary>
		/// Top limit for SQL select query (MS SQL).
		/// </summary>
		public int Top { get; set; } = 0;

		/// <summary>
		/// Whether we are running a 'count'
		/// </summary>
		public bool Count { get; set; } = false;

		/// <summary>
		/// Insert into table
		/// </summary>
		/// <remarks>Used for Select queries</remarks>
		public string IntoTable { get; set; } = null;

		/// <summary>
		/// Never reassigned in this class, so ToString always takes its select branch.
		/// </summary>
		private QueryTypes queryType = QueryTypes.Select;

        /// <summary>
        /// Contains fields to join. Includes table names.
        /// </summary>
        public class FieldCollection : List<string>
        {
            /// <summary>
            /// Adds a field as an alias.
            /// </summary>
            /// <param name="field">Name of the field.</param>
            /// <param name="value">Value of the field.</param>
            public void Add(string field, string value)
            {
                // Stores the finished text "field AS value", so Add("SUM(Amount)", "Total") adds
                // SUM(Amount) AS Total; the inherited single-argument Add still takes a field
                // without an alias.
                base.Add(string.Format("{0} AS {1}", field, value));
            }
        }

        /// <summary>
        /// Contains information about the join tables and its conditions.
        /// </summary>
        public class JoinCollection : List<Join>
        {
            /// <summary>
            /// Adds a new join without condition.
            /// </summary>
            /// <param name="tableName">Name of the table.</param>
            public void Add(string tableName)
            {
                // Every join added through these overloads is an inner join; a Left, Right or
                // Cross join needs a Join built with its JoinType and passed to the inherited Add.
                base.Add(new Join(tableName));
            }
            
            /// <summary>
            /// Adds a new join with condition to this collection.
            /// </summary>
            /// <param name="tableName">Name of the table.</param>
            /// <param name="condition">Condition of the join.</param>
            public void Add(string tableName, string condition)
            {
                base.Add(new Join(tableName, condition));
            }
            
            /// <summary>
            /// Adds a new join with conditions to this collection.
            /// </summary>
            /// <param name="tableName">Name of the table.</param>
            /// <param name="condition1">1st Condition of the join.</param>
            /// <param name="condition2">2nd Condition of the join.</param>
            public void Add(string tableName, string condition1, string condition2)
            {
                // Both conditions are kept in order, and ToString combines them with AND in the
                // join's on clause.
                base.Add(new Join(tableName, condition1, condition2));
            }
        }


        /// <summary>
        /// Contains the sort options of the query.
        /// </summary>
        public class SortOrderCollection : List<string>
        {
            /// <summary>
            /// Adds a new sort option.
            /// </summary>
            /// <param name="field">Field to sort by.</param>
            /// <param name="direction">Direction to sort on.</param>
            public void Add(string field, SortOrder direction)
            {
                // Any value other than Ascending is written as DESC; the finished "field ASC" text
                // is stored, so the direction cannot be changed after adding.
                base.Add(string.Format("{0} {1}", field, direction == SortOrder.Ascending ? "ASC" : "DESC"));
            }
        }

        /// <summary>
        /// Creates an empty query.
        /// </summary>
        public SqlQueryBuilder() { }

        /// <summary>
        /// Creates an empty query on a table.
        /// </summary>
        /// <param name="tableName">Table from which to query.</param>
        public SqlQueryBuilder(string tableName)
            : this()
        {
            // The table becomes the first Join in Tables; ToString writes that entry straight
            // after from and ignores its join type and conditions.
            Tables.Add(tableName);
        }


        //
        // Collections.
        //

		private FieldCollection fields = new FieldCollection();
        /// <summary>
        /// Exposed as Tables: entry 0 is the from table, and every later entry gets a join keyword
        /// and an on clause.
        /// </summary>
        private JoinCollection joins = new JoinCollection();

        /// <summary>
        /// Entries are combined with AND in the where clause; ToString removes null or empty
        /// entries from this list itself, not from a copy.
        /// </summary>
        private List<string> criteria = new List<string>();
        private List<string> groups = new List<string>();
        private List<string> having = new List<string>();
        /// <summary>
        /// Holds finished "field ASC" or "field DESC" strings; the Order property exposes it as a
        /// plain List&lt;string&gt;, so raw sort text can also be added.
        /// </summary>
        private SortOrderCollection order = new SortOrderCollection();
        

        //
        // Properties
        //

        /// <summary>
        /// Exposes a collection of fields that are used in the query.
        /// </summary>
        public FieldCollection Fields
        {
            // The live list is returned, so callers add to it directly; there is no setter that
            // could replace it.
            get { return fields; }
        }

        /// <summary>
        /// Exposes a collection of tables to use in joins in the query.
        /// </summary>
        public JoinCollection Tables
        {
            get { return joins; }
        }

        /// <summary>
        /// Exposes the where clauses of the query.
        /// </summary>
        public List<string> Criteria
        {
            get { return criteria; }
        }

        /// <summary>
        /// Exposes the group by clauses of the query.
        /// </summary>
        public List<string> Groups
        {
            get { return groups; }
        }

        /// <summary>
        /// Exposes the having clauses of the query.
        /// </summary>
        public List<string> Having
        {
            get { return having; }
        }

        /// <summary>
        /// Exposes the order by clauses of the query.
        /// </summary>
        public List<string> Order
        {
            get { return order; }
        }


        //
        // Generating output.
        //

        /// <summary>
        /// Returns the query with a terminator (';')at the end.
        /// </summary>
        public string ToString(string terminator)
        {
            // The terminator is appended as given, so ToString(";") adds a semicolon; an empty
            // query returns just the terminator.
            return ToString() + terminator;
        }

        /// <summary>
        /// Returns the query inside an 'if exists' block.
        /// </summary>
        /// <returns>
        /// An 'if exists' block containing the query.
        /// </returns>
        public string ToStringExists()
        {
            // Wraps the query so the batch returns 1 when it yields any row and 0 otherwise,
            // letting a caller test for rows without reading them.
            return string.Format("if exists ({0}) select 1 else select 0", ToString());
        }

        /// <summary>
        /// Removes empty conditions from a given list.
        /// </summary>
        private void stripBlanks(IList<string> list)
        {
            // The index advances only when nothing was removed, because RemoveAt shifts the next
            // entry into position i and advancing would skip it; for [a, "", "", b] both blanks
            // are removed at index 1, leaving [a, b].
            for (int i = 0; i < list.Count; )
                if (string.IsNullOrEmpty(list[i]))
                    list.RemoveAt(i);
                else
                    i++;
        }

        /// <summary>
        /// Renders select, top or count, fields, into, from with joins, where, group by, having and
        /// order by in that fixed order, starting each later clause on a new line.
        /// </summary>
        public override string ToString()
        {
            // With neither fields nor tables there is nothing to select from, so an empty string
            // is returned; this check also guarantees Tables[0] exists when the field list is
            // empty below.
            if (fields.Count == 0 && joins.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();

            if (queryType == QueryTypes.Select)
            {
                sb.Append("select ");
                // TOP is written before COUNT (*), so a count query can carry a row limit too;
                // Limit is written as TOP when Top is zero or less.
                if (Top > 0)
                    sb.AppendFormat("TOP {0} " , Top);
                else if (Limit > 0)
                    sb.AppendFormat("TOP {0} ", Limit);
                if (Count)
                    sb.Append("COUNT (*) ");
            }

            // In a count query the field list is left out entirely, since COUNT (*) is then the
            // only output column.
            if (!Count)
            {
                // Without explicit fields every column of the first table is selected, for example
                // Orders.*; columns of joined tables are not included.
                if (fields.Count == 0)
                {
                    sb.Append(Tables[0].TableName);
                    sb.Append(".* ");
                }
                else
                    sb.Append(string.Join(LISTSEP, fields.ToArray()));
            }

            // Puts into name between the select list and from, so the result rows are written to
            // that table.
            if (!string.IsNullOrEmpty(IntoTable))
                sb.AppendFormat(" into {0} ",IntoTable);

            sb.Append(" from ");
            // With Tables holding Orders and a Join("Lines", JoinType.Left, "Lines.OrderId =
            // Orders.Id"), this loop writes Orders on its own line, then " left join Lines" and,
            // on the next line, " on Lines.OrderId = Orders.Id".
            for (int i = 0; i < joins.Count; ++i)
            {
                sb.AppendLine();
                if (i > 0)
                {
                    // Inner is written as a bare join, which SQL Server treats as an inner join.
                    if (joins[i].JoinType != JoinType.Inner)
                        sb.Append(" " + joins[i].JoinType.ToString().ToLower());

                    sb.Append(" join ");
                }

                sb.Append(joins[i].TableName);

                if (i > 0 && joins[i].Conditions.Count > 0)
                {
                    sb.AppendLine();
                    sb.Append(" on ");
                    // A join's conditions are combined with AND; alternatives must be built into
                    // one entry with Condition.Or.
                    sb.Append(string.Join(CONDITIONSEP, joins[i].Conditions.ToArray()));
                }
            }

            // Only criteria are cleaned here; blank entries in groups, having or order are joined
            // as they are.
            stripBlanks(criteria);

            if (criteria.Count > 0)
            {
                sb.AppendLine();
                sb.Append(" where ");
                // All criteria are combined with AND, so an OR has to be built into a single entry
                // with Condition.Or.
                sb.Append(string.Join(CONDITIONSEP, criteria.ToArray()));
            }

            if (groups.Count > 0)
            {
                sb.AppendLine();
                sb.Append(" group by ");
                // Group, having and order entries are written verbatim and must already be valid
                // SQL fragments.
                sb.Append(string.Join(LISTSEP, groups.ToArray()));
            }

            if (having.Count > 0)
            {
                sb.AppendLine();
                sb.Append(" having ");
                sb.Append(string.Join(CONDITIONSEP, having.ToArray()));
            }

            if (order.Count > 0)
            {
                sb.AppendLine();
                sb.Append(" order by ");
                sb.Append(string.Join(LISTSEP, order.ToArray()));
            }

            return sb.ToString();
        }


        /// <summary>
        /// Represents a simple join definition
        /// </summary>
        public class Join
        {
            /// <summary>
            /// Creates a new join for a table with conditions.
            /// </summary>
            /// <param name="table">Name of the table to join</param>
            /// <param name="conditions">Conditions on the join.</param>
            public Join(string table, params string[] conditions)
                : this(table, JoinType.Inner, conditions)
            { }

            /// <summary>
            /// Creates a new join for a table with a type and condition.
            /// </summary>
            /// <param name="joinType">Type of join.</param>
            /// <param name="table">Name of the table to join</param>
            /// <param name="conditions">Conditions on the join.</param>
            public Join(string table, JoinType joinType, params string[] conditions)
            {
                // The conditions are copied into this join's own list, so later changes to the
                // caller's array do not reach it.
                TableName = table;
                JoinType = joinType;
                foreach (string c in conditions)
                {
                    this.conditions.Add(c);
                }
            }

            private List<string> conditions = new List<string>();

            /// <summary>
            /// Table name
            /// </summary>
            public string TableName { get; set; }

            /// <summary>
            /// Type of join
            /// </summary>
            public JoinType JoinType { get; set; }

            /// <summary>
            /// Exposes a list of conditions that belong to this join.
            /// </summary>
            public List<string> Conditions
            {
                // Returns the live list, so conditions can still be added after the join is
                // created and before ToString runs.
                get { return conditions; }
            }
        }

		/// <summary>
		/// Some operations to use when adding to a query.
		/// </summary>
		public static class Condition
		{
			/// <summary>
			/// Adds an 'or' operation to a condition.
			/// </summary>
			/// <param name="condition1">The condition on the left of the 'or'.</param>
			/// <param name="condition2">the condition on the right of the 'or'.</param>
			/// <returns>
			/// A string such as: $qa$(condition1 OR condition2)$qa$
			/// </returns>
			public static string Or(string condition1, string condition2)
			{
				// The parentheses keep the OR grouped when the fragment is combined with other
				// criteria, which ToString joins with AND.
				return string.Format("({0} OR {1})", condition1, condition2);
			}

			/// <summary>
			/// gets a condition of 'and'.
			/// </summary>
			/// <param name="condition1">The condition on the left of the 'and'.</param>
			/// <param name="condition2">the condition on the right of the 'and'.</param>
			/// <returns>
			/// A string such as: $qa$(condition1 AND condition2)$qa$
			/// </returns>
			public static string And(string condition1, string condition2)
			{
				// Parenthesised like Or, so the fragment nests inside larger conditions without
				// changing their grouping.
				return string.Format("({0} AND {1})", condition1, condition2);
			}

			/// <summary>
			/// gets a condition of 'and'.
			/// </summary>
			/// <param name="condition1">The condition on the left of the 'and'.</param>
			/// <param name="condition2">The middle condition of the 'and'.</param>
			/// <param name="condition3">the condition on the right of the 'and'.</param>
			/// <returns>
			/// A string such as: $qa$(condition1 AND condition2 AND condition3)$qa$
			/// </returns>
			public static string And(string condition1, string condition2, string condition3)
			{
				return string.Format("({0} AND {1} AND {2})", condition1, condition2, condition3);
			}

			/// <summary>
			/// gets a condition of 'and'.
			/// </summary>
			/// <param name="condition1">The 1st condition on the left of the 'and'.</param>
			/// <param name="condition2">The 2nd condition on the left of the 'and'.</param>
			/// <param name="condition3">The 1st condition on the right of the 'and'.</param>
			/// <param name="condition4">The 2nd condition on the right of the 'and'.</param>
			/// <returns>
			/// A string such as: $qa$(condition1 AND condition2 AND condition3 AND condition4)$qa$
			/// </returns>
			public static string And(string condition1, string condition2, string condition3, string condition4)
			{
				// Built from two nested pairs, so the text is ((c1 AND c2) AND (c3 AND c4)), which
				// is logically the same as a flat AND of all four.
				return And(And(condition1, condition2), And(condition3, condition4));
			}

			/// <summary>
			/// gets a condition of 'and'.
			/// </summary>
			/// <param name="condition1">The 1st condition on the left of the 'and'.</param>
			/// <param name="condition2">The 2nd condition on the left of the 'and'.</param>
			/// <param name="condition3">The 3rd condition on the left of the 'and'.</param>
			/// <param name="condition4">The 1st condition on the right of the 'and'.</param>
			/// <param name="condition5">The 2nd condition on the right of the 'and'.</param>
			/// <returns>
			/// A string such as: $qa$(condition1 AND condition2 AND condition3 AND condition4 AND condition5)$qa$
			/// </returns>
			public static string And(string condition1, string condition2, string condition3, string condition4, string condition5)
			{
				// Gives ((c1 AND c2) AND (c3 AND c4 AND c5)), combining the two-part and
				// three-part overloads.
				return And(And(condition1, condition2), And(condition3, condition4, condition5));
			}

			/// <summary>
			/// Checks whether a value is in a list of values.
			/// </summary>
			/// <param name="fieldName">The name of the field to compare.</param>
			/// <param name="valueList">A comma separated list of values.</param>
			/// <returns>
			/// A string such as: $qa$(fieldName IN (valueList))$qa$
			/// </returns>
			public static string In(string fieldName, string valueList)
			{
				// The list is inserted verbatim, so text values must already be quoted: In("Code",
				// "'A','B'") gives Code IN ('A','B').
				return string.Format("{0} IN ({1})", fieldName, valueList);
			}

			/// <summary>
			/// Checks whether a value is not in a list of values.
			/// </summary>
			/// <param name="fieldName">The name of the field to compare.</param>
			/// <param name="valueList">The comma separated list of values.</param>
			/// <returns>
			/// A string such as: $qa$(fieldName NOT IN (valueList))$qa$
			/// </returns>
			public static string NotIn(string fieldName, string valueList)
			{
				return string.Format("{0} NOT IN ({1})", fieldName, valueList);
			}

			/// <summary>
			/// Checks whether a value is in a list of values.
			/// </summary>
			/// <param name="fieldName">The name of the field to compare.</param>
			/// <param name="values">A list of values to check.</param>
			/// <returns>
			/// A string such as: $qa$(fieldName IN (value1, value2, value3...))$qa$
			/// </returns>
			public static string In(string fieldName, params string[] values)
			{
				// take the params and pass it to the other version using string.Join.
				return In(fieldName, string.Join(",", values));
			}

			/// <summary>
			/// Checks whether a value not is in a list of values.
			/// </summary>
			/// <param name="fieldName">The name of the field to compare.</param>
			/// <param name="values">A list of values to check.</param>
			/// <returns>
			/// A string such as: $qa$(fieldName NOT IN (value1, value2, value3...))$qa$
			/// </returns>
			public static string NotIn(string fieldName, params string[] values)
			{
				// Values are joined with a bare comma and are not quoted, so NotIn("Id", "1", "2")
				// gives Id NOT IN (1,2).
				return NotIn(fieldName, string.Join(",", values));
			}

			/// <summary>
			/// Checks whether a value is in a list of values.
			/// </summary>
			/// <param name="fieldName">The name of the field to compare.</param>
			/// <param name="subQuery">The query to check for values.</param>
			/// <returns>
			/// A string such as: $qa$(fieldName IN (query))$qa$
			/// </returns>
			public static string In(string fieldName, SqlQueryBuilder subQuery)
			{
				// The subquery is rendered from its contents at the time of this call; later
				// changes to it do not affect the returned text.
				return In(fieldName, subQuery.ToString());
			}

			/// <summary>
			/// Checks whether a value is in a list of values.
			/// </summary>
			/// <param name="fieldName">The name of the field to compare.</param>
			/// <param name="subQuery">The query to check for values.</param>
			/// <returns>
			/// A string such as: $qa$(fieldName NOT IN (query))$qa$
			/// </returns>
			public static string NotIn(string fieldName, SqlQueryBuilder subQuery)
			{
				return NotIn(fieldName, subQuery.ToString());
			}

			/// <summary>
			/// Checks whether an integer field is 1.
			/// </summary>
			/// <param name="fieldName">The name of the field</param>
			/// <returns>
			/// a condition SQL string like "fieldName = 1" to test for truths
			/// against integers in the database.
			/// </returns>
			public static string IsTrue(string fieldName)
			{
				// Goes through Equals, so the text is fieldName = '1', with the number quoted.
				return Condition.Equals(fieldName, 1);
			}

			/// <summary>
			/// Checks whether a field is null, or is 0.
			/// </summary>
			/// <param name="fieldName">The field to check.</param>
			/// <returns>
			/// A condition SQL string like "isNull(fieldName, 0) = 0" to test that a
			/// field is null or zero.
			/// </returns>
			public static string IsFalse(string fieldName)
			{
				// Gives isNull(fieldName, 0) = '0', so rows where the field is null match as well
				// as rows holding 0.
				return Condition.Equals(Utils.IsNull(fieldName, 0), 0);
			}

			/// <summary>
			/// Checks whether a field's value is equal to a given value.
			/// </summary>
			/// <param name="fieldName">The name of the field.</param>
			/// <param name="value">The value to compare to.</param>
			/// <returns>
			/// If the value is null, the command is changed into a check
			/// to see if the field is null. 
			/// 
			/// For a normal condition, the result is a string like:
			/// "fieldName = 'value'".
			/// 
			/// For a null condition, the result is a string like "fieldName IS NULL".
			/// </returns>
			public static string Equals(string fieldName, object value)
			{
				// null has to do an "is".
				if (value == null)
					return string.Format("{0} IS NULL", fieldName);

				// Every non-null value is quoted, numbers included, so Equals("Qty", 5) gives Qty
				// = '5'.
				return string.Format("{0} = '{1}'", fieldName, literal(value));
			}

			/// <summary>
			/// Formats a value for use inside a single-quoted SQL literal,
			/// doubling up on any single quotes it contains.
			/// </summary>
			/// <param name="value">The value to format.</param>
			/// <returns>The text of the value with single quotes doubled.</returns>
			private static string literal(object value)
			{
				// Values are rendered in the invariant culture and dates in ISO 8601 form, so the
				// server reads them the same way everywhere, and a null value formats as an empty
				// string; doubling the quotes turns it's into it''s, which stays inside the literal.
				if (value is DateTime)
					return ((DateTime)value).ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture);
				return string.Format(CultureInfo.InvariantCulture, "{0}", value).Replace("'", "''");
			}

			/// <summary>
			/// Checks whether a field is not equal to a given value.
			/// </summary>
			/// <param name="fieldName">The name of the field.</param>
			/// <param name="value">The value to compare to.</param>
			/// <returns>
			/// A string like "fieldName != 'value'".
			/// </returns>
			public static string NotEqual(string fieldName, object value)
			{
				return string.Format("{0} != '{1}'", fieldName, literal(value));
			}

			/// <summary>
			/// Checks whether a field is less than a given value.
			/// </summary>
			/// <param name="fieldName">The name of the field.</param>
			/// <param name="value">The value to compare to.</param>
			/// <returns>
			/// A string like "fieldName < 'value'".
			/// </returns>
			public static string LessThan(string fieldName, object value)
			{
				return string.Format("{0} < '{1}'", fieldName, literal(value));
			}

			/// <summary>
			/// Checks whether or not a field is greater than a value.
			/// </summary>
			/// <param name="fieldName">The name of the field.</param>
			/// <param name="value">The amount the field must exceed.</param>
			/// <returns>
			/// A string like "fieldName > 'value'".
			/// </returns>
			public static string GreaterThan(string fieldName, object value)
			{
				return string.Format("{0} > '{1}'", fieldName, literal(value));
			}

			/// <summary>
			/// Checks whether or not a value is contained in another value.
			/// </summary>
			/// <param name="fieldName">The name of the field.</param>
			/// <param name="value">The value that the field must start with</param>
			/// <returns>
			/// A string like "fieldName like 'value%'".
			/// </returns>
			public static string StartsWith(string fieldName, object value)
			{
				// Quotes in the value are doubled, but % and _ are not escaped, so any in the
				// value act as LIKE wildcards.
				return string.Format("{0} like '{1}%'", fieldName, literal(value));
			}

			/// <summary>
			/// Checks whether or not a value is contained in another value.
			/// </summary>
			/// <param name="fieldName">The name of the field.</param>
			/// <param name="value">The value that the field must contain</param>
			/// <returns>
			/// A string like "fieldName like '%value%'".
			/// </returns>
			public static string Contains(string fieldName, object value)
			{
				return string.Format("{0} like '%{1}%'", fieldName, literal(value));
			}

			/// <summary>
			/// Checks whether or not a value is contained in another value.
			/// </summary>
			/// <param name="fieldName">The name of the field.</param>
			/// <param name="value">The value that the field must end with</param>
			/// <returns>
			/// A string like "fieldName like '%value'".
			/// </returns>
			public static string EndsWith(string fieldName, object value)
			{
				return string.Format("{0} like '%{1}'", fieldName, literal(value));
			}
		}

		/// <summary>
		/// Contains utility functions used by the query generator.
		/// </summary>
		public static class Utils
		{
			/// <summary>
			/// Formats a functional call.
			/// </summary>
			/// <remarks>
			/// Currently, unused.
			/// </remarks>
			/// <param name="fnName">The name of the function to call</param>
			/// <param name="arg0">The 1st argument to pass to the function</param>
			/// <returns>A string such as "function(arg0)"</returns>
			internal static string functionCall(string fnName, object arg0)
			{
				// Arguments are inserted as their default text without quoting, so each must
				// already be a valid SQL expression.
				return string.Format("{0}({1})", fnName, arg0);
			}

			/// <summary>
			/// Formats a functional call.
			/// </summary>
			/// <param name="fnName">The name of the function to call</param>
			/// <param name="arg0">The 1st argument to pass to the function</param>
			/// <param name="arg1">The 2nd argument to pass to the function</param>
			/// <returns>A string such as "function(arg0, arg1)"</returns>
			internal static string functionCall(string fnName, object arg0, object arg1)
			{
				return string.Format("{0}({1}, {2})", fnName, arg0, arg1);
			}

			/// <summary>
			/// Formats a functional call.
			/// </summary>
			/// <remarks>
			/// Currently, unused.
			/// </remarks>
			/// <param name="fnName">The name of the function to call</param>
			/// <param name="arg0">The 1st argument to pass to the function</param>
			/// <param name="arg1">The 2nd argument to pass to the function</param>
			/// <param name="arg2">The 3rd argument to pass to the function</param>
			/// <returns>A string such as "function(arg0, arg1, arg2)"</returns>
			internal static string functionCall(string fnName, object arg0, object arg1, object arg2)
			{
				return string.Format("{0}({1}, {2}, {3})", fnName, arg0, arg1, arg2);
			}

			/// <summary>
			/// Checks a string to see if it's already quotation escaped, and if not,
			/// does so.
			/// </summary>
			/// <param name="input">The string to escape.</param>
			/// <returns>
			/// If the string is already escaped, it's returned unmodified.
			/// If it's not, it's quote-escaped in single quotes by doubling up
			/// on the quotes in the string
			/// </returns>
			internal static string quoteEscape(string input)
			{
				// Text wrapped in single quotes is returned as is only when every quote inside
				// it is already doubled; a lone ' is escaped like any other text.
				if (input.Length > 1 && input.StartsWith("'") && input.EndsWith("'") && !input.Substring(1, input.Length - 2).Replace("''", string.Empty).Contains("'"))
					return input;

				// For it's this returns 'it''s'.
				return "'" + input.Replace("'", "''") + "'";
			}

			/// <summary>
			/// Checks a field for null and uses a default value if null.
			/// </summary>
			/// <remarks>
			/// This function is used in a lot of database fields that can
			/// be null to save coming up with null responses.
			/// </remarks>
			/// <param name="fieldName">The name of the field to check.</param>
			/// <param name="defaultValue">The value to use when the field is null.</param>
			/// <returns>A string such as "isNull(fieldName, defaultValue)".</returns>
			public static string IsNull(string fieldName, object defaultValue)
			{
				// The default value is not quoted: IsNull("Qty", 0) gives isNull(Qty, 0), while a
				// text default needs quoting first, for example with quoteEscape.
				return functionCall("isNull", fieldName, defaultValue);
			}
		}

		//
		// separators.
		//
		private const string LISTSEP = ", ";
		/// <summary>
		/// Separates where, having and join conditions; LISTSEP separates fields, groups and sort
		/// entries.
		/// </summary>
		private const string CONDITIONSEP = " AND ";

		/// <summary>
		/// Dispose the objects.
		/// </summary>
		public void Dispose()
		{

		}

	}
	#endregion

}// End Namespace
