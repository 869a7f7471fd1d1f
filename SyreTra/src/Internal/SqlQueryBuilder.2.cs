namespace SyreTra.Internal {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Builds SQL queries
    /// </summary>
    internal class SqlQueryBuilder : IDisposable {
        /// <summary>
        /// Separator for field, group and sort lists; joins with a comma and space, e.g. "a, b".
        /// </summary>
        const string LISTSEP = ", ";
        /// <summary>
        /// Separator for criteria, join conditions and having clauses, so every entry must hold on
        /// its own.
        /// </summary>
        const string CONDITIONSEP = " AND ";

        /// <summary>
        /// Types of Join functions
        /// </summary>
        public enum JoinType {
            /// <summary>
            /// For performing an inner join
            /// </summary>
            Inner = 0, // http://en.wikipedia.org/wiki/Inner_join


            /// <summary>
            /// For performing a left outer join
            /// </summary>
            Left = 1, // http://en.wikipedia.org/wiki/Left_outer_join#Left_outer_join


            /// <summary>
            /// For performing a right outer join
            /// </summary>
            Right = 2, // http://en.wikipedia.org/wiki/Right_outer_join#Right_outer_join


            /// <summary>
            /// For performing a cross Join
            /// </summary>
            Cross = 3  // http://en.wikipedia.org/wiki/Cross_product
        }

        /// <summary>
        /// Types of queries
        /// </summary>
        public enum QueryTypes {
            /// <summary>
            /// For building data seletion queries
            /// </summary>
            Select
        }

        /// <summary>
        /// Sort order
        /// </summary>
        public enum SortOrder {
            /// <summary>
            /// Ascending sort
            /// </summary>
            Ascending,
            /// <summary>
            /// Descending sort
            /// </summary>
            Descending
        }
        /// <summary>
        /// Never assigned, so it stays at its default, Select, and the select prefix is always
        /// written.
        /// </summary>
        SqlQueryBuilder.QueryTypes queryType;

        /// <summary>
        /// Sets/gets the distinct flag
        /// </summary>
        public bool Distinct {
            get;
            set;
        }

        /// <summary>
        /// Sets/gets the LIMIT entry
        /// </summary>
        public int Limit {
            get;
            set;
        }

        /// <summary>
        /// Sets/gets the TOP entry
        /// </summary>
        public int Top {
            get;
            set;
        }

        /// <summary>
        /// Sets/gets the count flag
        /// </summary>
        public bool Count {
            get;
            set;
        }

        /// <summary>
        /// Sets/gets the destination table for select into
        /// </summary>
        public string IntoTable {
            get;
            set;
        }

        /// <summary>
        /// A collection of fields
        /// </summary>
        public class FieldCollection : List<string> {
            /// <summary>
            /// Adds the given value with the given field
            /// </summary>
            public void Add(string field, string value) {
                // The second argument is used as the alias, so Add("t.Name", "N") yields "t.Name
                // AS N".
                base.Add(field + " AS " + value);
            }
        }
        FieldCollection fields = new FieldCollection();

        /// <summary>
        /// A collection of JoinCollection entries
        /// </summary>
        public class JoinCollection : List<Join> {
            /// <summary>
            /// Adds a new JoinCollection entry
            /// </summary>
            /// <param name="tableName">table name</param>
            public void Add(string tableName) {
                // Adds an inner join with no conditions; as the first entry this is the FROM
                // table.
                base.Add(new Join(tableName));
            }
            /// <summary>
            /// Adds a new JoinCollection entry
            /// </summary>
            /// <param name="tableName">table name</param>
            /// <param name="condition">JOIN condition</param>
            public void Add(string tableName, string condition) {
                base.Add(new Join(tableName, condition));
            }
            /// <summary>
            /// Adds a new JoinCollection entry
            /// </summary>
            /// <param name="tableName">table name</param>
            /// <param name="condition1">JOIN condition</param>
            /// <param name="condition2">Additional condition</param>
            public void Add(string tableName, string condition1, string condition2) {
                base.Add(new Join(tableName, condition1, condition2));
            }
        }
        JoinCollection joins = new JoinCollection();

        List<string> criteria = new List<string>();
        List<string> groups = new List<string>();
        List<string> having = new List<string>();
        
        /// <summary>
        /// A collection of sort orders
        /// </summary>
        public class SortOrderCollection : List<string> {
            /// <summary>
            /// Adds a sort order
            /// </summary>
            /// <param name="field">field</param>
            /// <param name="direction">direction</param>
            public void Add(string field, SqlQueryBuilder.SortOrder direction) {
                // Any direction other than Ascending renders as DESC, e.g. ("Code", Descending)
                // gives "Code DESC".
                base.Add(field + " " + (direction == 0 ? "ASC" : "DESC"));
            }
        }
        SortOrderCollection order = new SortOrderCollection();

        /// <summary>
        /// Creates a new SqlQueryBuilder for the given table
        /// </summary>
        /// <param name="tableName">table name</param>
        /// <returns>new SqlQueryBuilder</returns>
        public static SqlQueryBuilder Query(string tableName) {
            return new SqlQueryBuilder(tableName);
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public SqlQueryBuilder() {
        }

        /// <summary>
        /// Creates a new SqlQueryBuilder
        /// </summary>
        /// <param name="tableName">table name</param>
        public SqlQueryBuilder(string tableName) : this() {
            // The first entry in Tables is the FROM table; later entries become joins.
            this.Tables.Add(tableName);
        }

        /// <summary>
        /// Gets the fields collection
        /// </summary>
        public FieldCollection Fields {
            get {
                return fields;
            }
        }

        /// <summary>
        /// Gets the tables collection
        /// </summary>
        public JoinCollection Tables {
            get {
                return joins;
            }
        }

        /// <summary>
        /// Gets the criteria collection
        /// </summary>
        public List<string> Criteria {
            get {
                return criteria;
            }
        }

        /// <summary>
        /// Gets the groups collection
        /// </summary>
        public List<string> Groups {
            get {
                return groups;
            }
        }

        /// <summary>
        /// Gets the having collection
        /// </summary>
        public List<string> Having {
            get {
                return having;
            }
        }

        /// <summary>
        /// Gets the order collection
        /// </summary>
        public List<string> Order {
            get {
                return order;
            }
        }

        /// <summary>
        /// Appends a terminator such as ";" to the rendered query; an empty query yields only the
        /// terminator.
        /// </summary>
        public string ToString(string terminator) {
            return this.ToString() + terminator;
        }

        public string ToStringExists() {
            // Wraps the query so the server returns 1 when it yields any row and 0 otherwise.
            return string.Format("if exists ({0}) select 1 else select 0", this.ToString());
        }

        /// <summary>
        /// Removes null and empty entries in place; the index only advances when nothing was
        /// removed.
        /// </summary>
        private void stripBlanks(IList<string> list) {
            int i = 0;
            while (i < list.Count) {
                if (string.IsNullOrEmpty(list[i])) {
                    list.RemoveAt(i);
                } else {
                    i++;
                }
            }
        }
        
        /// <summary>
        /// Renders the constructed query as a string
        /// </summary>
        /// <returns>string</returns>
        public override string ToString() {
            // With neither fields nor tables there is nothing to render, so an empty string is
            // returned rather than a partial statement.
            if (fields.Count == 0 && joins.Count == 0) {
                return string.Empty;
            }
            StringBuilder b = new StringBuilder();
            if (queryType == QueryTypes.Select) {
                b.Append("select ");
                // Top is written first (Limit as TOP when Top is zero or less); with Count set,
                // COUNT (*) follows and the field list is skipped.
                if (this.Top > 0) {
                    b.AppendFormat("TOP {0} ", this.Top);
                } else if (this.Limit > 0) {
                    b.AppendFormat("TOP {0} ", this.Limit);
                }
                if (this.Count) {
                    b.Append("COUNT (*) ");
                }
            }
            // With Count set the select list is only COUNT (*), so Fields are ignored.
            if (!this.Count) {
                if (fields.Count == 0) {
                    // Without explicit fields every column of the first table is selected, e.g.
                    // "Client.* ". This needs at least one table; a field-less builder with no
                    // tables returned above.
                    b.Append(this.Tables[0].TableName);
                    b.Append(".* ");
                } else {
                    b.Append(string.Join(LISTSEP, fields.ToArray()));
                }
            }
            if (!string.IsNullOrEmpty(this.IntoTable)) {
                b.AppendFormat(" into {0} ", this.IntoTable);
            }
            b.Append(" from ");
            // The first entry is written bare as the FROM table and its join type and conditions
            // are ignored; only later entries get a join keyword and an ON clause.
            for (int j = 0; j < joins.Count; j++) {
                b.AppendLine();
                if (j > 0) {
                    // Inner joins are written as a plain "join"; other types use the lowercased
                    // enum name, e.g. " left join".
                    if (joins[j].JoinType != JoinType.Inner) {
                        b.Append(" " + joins[j].JoinType.ToString().ToLower());
                    }
                    b.Append(" join ");
                }
                b.Append(joins[j].TableName);
                if (j > 0 && joins[j].Conditions.Count > 0) {
                    b.AppendLine();
                    b.Append(" on ");
                    // Conditions of one join are AND-ed; a join after the first with no conditions
                    // gets no on clause.
                    b.Append(string.Join(CONDITIONSEP, joins[j].Conditions.ToArray()));
                }
            }
            // Blank criteria are dropped from the stored list itself, so rendering changes
            // Criteria as a side effect, and a builder with only blank criteria gets no where
            // clause.
            this.stripBlanks(criteria);
            if (criteria.Count > 0) {
                b.AppendLine();
                b.Append(" where ");
                // Criteria are AND-ed; use Condition.Or to express alternatives within one entry.
                b.Append(string.Join(CONDITIONSEP, criteria.ToArray()));
            }
            if (groups.Count > 0) {
                b.AppendLine();
                b.Append(" group by ");
                b.Append(string.Join(LISTSEP, groups.ToArray()));
            }
            if (having.Count > 0) {
                b.AppendLine();
                b.Append(" having ");
                b.Append(string.Join(CONDITIONSEP, having.ToArray()));
            }
            if (order.Count > 0) {
                b.AppendLine();
                b.Append(" order by ");
                b.Append(string.Join(LISTSEP, order.ToArray()));
            }
            return b.ToString();
        }

        /// <summary>
        /// Disposes the builder
        /// </summary>
        public void Dispose() {
        }

        /// <summary>
        /// A join entry
        /// </summary>
        public class Join {
            /// <summary>
            /// Creates a new Join entry
            /// </summary>
            /// <param name="table">table name</param>
            /// <param name="conditions">condition list</param>
            public Join(string table, params string[] conditions) : this(table, JoinType.Inner, conditions) { }
            /// <summary>
            /// Sets/gets the join type
            /// </summary>
            public SqlQueryBuilder.JoinType JoinType {
                // Defaults to Inner when made through the conditions-only constructor.
                get;
                set;
            }

            /// <summary>
            /// Creates a join entry
            /// </summary>
            /// <param name="table">table name</param>
            /// <param name="joinType">jointype</param>
            /// <param name="conditions">join conditions</param>
            public Join(string table, JoinType joinType, params string[] conditions) {
                this.TableName = table;
                this.JoinType = joinType;
                // A null conditions array would throw here; an empty one leaves no conditions.
                foreach (string condition in conditions) {
                    this.conditions.Add(condition);
                }
            }

            List<string> conditions = new List<string>();

            /// <summary>
            /// Sets/gets the table name
            /// </summary>
            public string TableName {
                get;
                set;
            }

            /// <summary>
            /// Gets the join conditions
            /// </summary>
            public List<string> Conditions {
                get {
                    return conditions;
                }
            }
        }

        /// <summary>
        /// Provides generic condition functions
        /// </summary>
        public static class Condition {
            /// <summary>
            /// Creates an OR condition
            /// </summary>
            public static string Or(string condition1, string condition2) {
                return string.Format("({0} OR {1})", condition1, condition2);
            }
            /// <summary>
            /// Creates an AND condition
            /// </summary>
            public static string And(string condition1, string condition2) {
                return string.Format("({0} AND {1})", condition1, condition2);
            }
            /// <summary>
            /// Creates a group AND condition
            /// </summary>
            public static string And(string condition1, string condition2, string condition3) {
                return string.Format("({0} AND {1} AND {2})", condition1, condition2, condition3);
            }
            /// <summary>
            /// Creates a group AND condition
            /// </summary>
            public static string And(string condition1, string condition2, string condition3, string condition4) {
                // Nests pairs, so four conditions give "((a AND b) AND (c AND d))".
                return And(And(condition1, condition2), And(condition3, condition4));
            }
            /// <summary>
            /// Creates a group AND condition
            /// </summary>
            public static string And(string condition1, string condition2, string condition3, string condition4, string condition5) {
                return And(And(condition1, condition2), And(condition3, condition4, condition5));
            }
            /// <summary>
            /// Creates an IN condition, with a given value list
            /// </summary>
            public static string In(string fieldName, string valueList) {
                return string.Format("{0} IN ({1})", fieldName, valueList);
            }
            /// <summary>
            /// Creates an NOT IN condition, with a given value list
            /// </summary>
            public static string NotIn(string fieldName, string valueList) {
                return string.Format("{0} NOT IN ({1})", fieldName, valueList);
            }
            /// <summary>
            /// Creates an IN condition, with the given values
            /// </summary>
            public static string In(string fieldName, params string[] values) {
                // Values are joined as given with no quoting, so string values must already be
                // quoted, e.g. "'A','B'".
                return In(fieldName, string.Join(",", values));
            }

            /// <summary>
            /// Creates an NOT IN condition, with the given values
            /// </summary>
            public static string NotIn(string fieldName, params string[] values) {
                return NotIn(fieldName, string.Join(",", values));
            }
            /// <summary>
            /// Creates an IN condition, using a sub-query
            /// </summary>
            public static string In(string fieldName, SqlQueryBuilder subQuery) {
                // The sub-query is rendered at call time; later changes to it are not reflected.
                return In(fieldName, subQuery.ToString());
            }
            /// <summary>
            /// Creates an NOT IN condition, using a sub-query
            /// </summary>
            public static string NotIn(string fieldName, SqlQueryBuilder subQuery) {
                return NotIn(fieldName, subQuery.ToString());
            }
            /// <summary>
            /// Creates an IS TRUE condition, using the given field name
            /// </summary>
            public static string IsTrue(string fieldName) {
                // Compares against the quoted literal '1'.
                return Equals(fieldName, 1);
            }
            /// <summary>
            /// Creates an IS FALSE condition, using the given field name
            /// </summary>
            public static string IsFalse(string fieldName) {
                // Nulls count as false: the field is wrapped as isNull(field, 0) and compared with
                // '0'.
                return Equals(Utils.IsNull(fieldName, 0), 0);
            }
            /// <summary>
            /// Creates an EQUALS condition, using the given field name & value
            /// </summary>
            public static string Equals(string fieldName, object value) {
                // Only Equals maps null to IS NULL; the other comparisons render null as an empty
                // quoted string.
                if (value == null) {
                    return string.Format("{0} IS NULL", fieldName);
                }
                // Every value is quoted as a string literal, so numbers also render quoted, e.g.
                // Amount = '5'.
                return string.Format("{0} = '{1}'", fieldName, literalText(value));
            }
            /// <summary>
            /// Creates an NOT EQUALS condition, using the given field name & value
            /// </summary>
            public static string NotEqual(string fieldName, object value) {
                return string.Format("{0} != '{1}'", fieldName, literalText(value));
            }
            /// <summary>
            /// Creates a LESS THAN condition, using the given field name & value
            /// </summary>
            public static string LessThan(string fieldName, object value) {
                return string.Format("{0} < '{1}'", fieldName, literalText(value));
            }
            /// <summary>
            /// Creates a GREATER THAN condition, using the given field name & value
            /// </summary>
            public static string GreaterThan(string fieldName, object value) {
                return string.Format("{0} > '{1}'", fieldName, literalText(value));
            }
            /// <summary>
            /// Creates a wildcard, prefix LIKE condition, using the given field name & value
            /// </summary>
            public static string StartsWith(string fieldName, object value) {
                // Only single quotes are escaped; % and _ inside the value still act as LIKE
                // wildcards.
                return string.Format("{0} like '{1}%'", fieldName, literalText(value));
            }
            /// <summary>
            /// Creates a wildcard, infix LIKE condition, using the given field name & value
            /// </summary>
            public static string Contains(string fieldName, object value) {
                return string.Format("{0} like '%{1}%'", fieldName, literalText(value));
            }
            /// <summary>
            /// Creates a wildcard, suffix LIKE condition, using the given field name & value
            /// </summary>
            public static string EndsWith(string fieldName, object value) {
                return string.Format("{0} like '%{1}'", fieldName, literalText(value));
            }

            private static string literalText(object value) {
                // Doubling single quotes keeps the value inside its literal, e.g. O'Neil becomes
                // O''Neil. Values are rendered in the invariant culture and dates in ISO 8601 form,
                // so the server reads them the same way everywhere.
                if (value is DateTime) {
                    return ((DateTime)value).ToString("yyyy-MM-dd'T'HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture);
                }
                return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture).Replace("'", "''");
            }
        }

        /// <summary>
        /// Provides some standard SQL functions
        /// </summary>
        public static class Utils {
            internal static string functionCall(string fnName, object arg0) {
                return string.Format("{0}({1})", fnName, arg0);
            }
            internal static string functionCall(string fnName, object arg0, object arg1) {
                return string.Format("{0}({1}, {2})", fnName, arg0, arg1);
            }
            internal static string functionCall(string fnName, object arg0, object arg1, object arg2) {
                return string.Format("{0}({1}, {2}, {3})", fnName, arg0, arg1, arg2);
            }
            internal static string quoteEscape(string input) {
                // Input already wrapped in single quotes, with every quote inside it doubled,
                // is returned unchanged.
                if (input.Length > 1 && input.StartsWith("'") && input.EndsWith("'") && !input.Substring(1, input.Length - 2).Replace("''", string.Empty).Contains("'")) {
                    return input;
                }
                return "'" + input.Replace("'", "''") + "'";
            }

            /// <summary>
            /// Returns an ISNULL SQL statement.
            /// </summary>
            /// <param name="fieldName">the field name to evaluate</param>
            /// <param name="defaultValue">a default value to be returned if the field name is null</param>
            /// <returns>string</returns>
            public static string IsNull(string fieldName, object defaultValue) {
                // Arguments are inserted as written, e.g. IsNull("Qty", 0) gives "isNull(Qty, 0)".
                return functionCall("isNull", fieldName, defaultValue);
            }
        }
    }
}
