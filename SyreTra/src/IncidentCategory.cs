/*
 * Wraps one incident category row. Each instance holds a DBIncidentCat record that a constructor
 * fills, either by id or by a description that must be unique, and the properties read their
 * values from it. The static helpers turn a criteria string into an id or a DataTable without
 * building an object, and they return -1 instead of raising when nothing matches. The description
 * lookups pass the text through EscapeSql so that any quote in it stays inside the criteria
 * literal. OnSave is reached through the base save path: it checks that a description is present
 * and not already used, then inserts a new row or updates an existing one.
 */
using System;
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra {

    /// <summary>
    /// Incident Category
    /// <para>An incident category defines a category for which incidents can be captured (for example,
    /// Electrical Faults, Plumbing Faults).</para>
    /// </summary>
    public class IncidentCategory:BranchedRecordBase {

        #region Constructors / Destructor

        /// <summary>
        /// The single backing row. It starts empty, so ID reads 0 until Get or Insert fills it, and
        /// OnSave relies on that zero to choose between insert and update.
        /// </summary>
        private DBIncidentCat record = new DBIncidentCat();

        /// <summary>
        /// Instantiates an incident category object with specific id.
        /// </summary>
        /// <param name="id">incident category id</param>
        public IncidentCategory(int id) {
            // Loads the row directly by key. The description constructor below adds its own
            // not-found check.
            record.Get(id);
        }

        /// <summary>
        /// Instantiates an incident category object on a given description (note that description must be unique accross incident categories.
        /// </summary>
        /// <param name="description">incident description</param>
        /// <exception cref="SyreTra.EvolutionException">Thrown when incident category with such description does not exist</exception>
        public IncidentCategory(string description) {
            // For the description O'Brien this builds the criteria cDescription = 'O''Brien', so
            // the embedded quote does not end the literal. GetID gives -1 when no row matches.
            int id = DBIncidentCat.GetID(string.Format("cDescription = '{0}'", EscapeSql(description)));
            // The -1 sentinel becomes an exception, so an object built this way always wraps an
            // existing row.
            if (id == -1) throw new EvolutionException(string.Format("Incident Category '{0}' not found", description));
            record.Get(id);
        }

        #endregion

        #region Record Properties

        /// <summary>
        /// Incident Category id (read-only).
        /// </summary>
        public override int ID { get { return record.idIncidentCat; } }
        /// <summary>
        /// Returns the same int key widened to long, for callers that work with long identifiers.
        /// </summary>
        public override long LongID { get { return record.idIncidentCat; } }
        /// <summary>
        /// These two overrides are how BranchedRecordBase reads and writes the record's BranchID.
        /// </summary>
        internal override int getBranchID() { return record.BranchID; }
        internal override void setBranchID(int value) { record.BranchID = value; }
        /// <summary>
        /// Description (read-only)
        /// </summary>
        public string Description { get { return record.cDescription; } }

        #endregion
        
        #region Static Methods

        /// <summary>
        /// Returns the id of the first incident category that matches the criteria. (returns -1 if the category is not found).
        /// <para>Traps:</para>
        /// <para>* This static function can be used instead of instantiating the class in cases where it only serves to retrieve the id. Instantiating the 
        /// class causes error handling behaviour to kick in, while this function simply returns -1 if the specified incident category is 
        /// not found.</para>
        /// <para>* If you attempt to call this function before instantiating a logon context, it may not return the expected result. It will not raise an error, but continue
        /// returning -1 until a logon context has been instantiated.</para>
        /// </summary>
        /// <param name="criteria">search criteria</param>
        /// <example><code>IncidentCategory.Find("cDescription = 'Electrical'");</code></example>
        public static int Find(string criteria) { return DBIncidentCat.GetID(criteria); }

        /// <summary>
        /// Returns the id of the incident category with the given description. (returns -1 if the category is not found).
        /// <para>Traps:</para>
        /// <para>* This static function can be used instead of instantiating the class in cases where it only serves to retrieve the id. Instantiating the 
        /// class causes error handling behaviour to kick in, while this function simply returns -1 if the specified incident category is 
        /// not found.</para>
        /// <para>* If you attempt to call this function before instantiating a logon context, it may not return the expected result. It will not raise an error, but continue
        /// returning -1 until a logon context has been instantiated.</para>
        /// </summary>
        /// <param name="description">description</param>
        /// <example><code>IncidentCategory.FindByDescription("Electrical");</code></example>
        public static int FindByDescription(string description) { return DBIncidentCat.GetID(string.Format("cDescription = '{0}'", EscapeSql(description))); }

        /// <summary>
        /// Returns a DataTable object containing the id and description on all incident categories.
        /// <para>Columns are named: [idIncidentCat] and [cDescription]</para>
        /// <para>Traps:</para>
        /// <para>* The complete set of databound columns can be found in the database definition file (/setup/pasteldb.txt).</para>
        /// </summary>
        /// <param name="criteria">search criteria</param>
        public static DataTable List(string criteria) {
            // The empty first argument passes no join clause, so only the category rows are
            // queried with the given criteria.
            return DBIncidentCat.List("", criteria);
        }

        /// <summary>
        /// For internal use only. Here for interface backward-compatibility
        /// </summary>
        /// <param name="criteria">search criteria</param>
        public static DataTable _ListCurrentBranch(string criteria) {
            // Merges the current-branch condition on the _rtblIncidentCat_iBranchID column into
            // the caller's criteria, then runs the ordinary List.
            return List(BranchedRecordBase.CombineBranchFilter(criteria, "_rtblIncidentCat_iBranchID"));
        }

        /// <summary>
        /// Doubles single quotes so that a value can be placed inside a quoted criteria literal.
        /// </summary>
        private static string EscapeSql(string value) {
            // A null value is returned unchanged. Otherwise every single quote is doubled, so It's
            // becomes It''s.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Saves the incident category.
        /// </summary>
        protected internal override void OnSave() {
            // A description is required before anything is written.
            RejectEmpty(Description, "An incident category requires a description.");
            // The id already stored under this description is passed to RejectDuplicate, together
            // with the exception to raise. This lookup reads stored rows, so it has to run before
            // the insert or update below.
            RejectDuplicate(FindByDescription(Description)
                , new EvolutionException("Incident category '{0}' already exists.", Description));
            // do data save
            if (ID == 0) {
                // ID 0 means the record was never loaded or inserted, so a new row is added.
                record.Insert();
            } else {
                // Otherwise the loaded row is written back over itself.
                record.Update();
            }
        }

        #endregion

    }

}
