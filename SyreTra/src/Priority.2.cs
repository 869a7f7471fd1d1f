using System.Collections.Generic;
using SyreTra.Internal;
using SyreTra.Internal.Database;
using System.Data;

namespace SyreTra
{
    /// <summary>
    /// The Priority class is used to work with different incident Priorities that are used
    /// in a CRM system. Priorities are set/delegated to an incident. Colours are also assigned
    /// to different priorities. By changing colour associated with a priority, you can effectively
    /// add a grouping option to incidents. For example: Unassigned can be assigned the colour red.
    /// </summary>
    public class Priority:BranchedRecordBase
    {
         DBIncidentPriority record = new DBIncidentPriority();
         #region Constructors

        /// <summary>
        /// Initializes a new instance of the IncidentPriority class for a new status.
        /// </summary>
        public Priority()
            : base()
        { }


        /// <summary>
        /// Initializes a new instance of the IncidentPriority class with known ID. 
        /// </summary>
        /// <param name="id">ID for the new instance.</param>
        public Priority(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Initializes a new instance of the IncidentPriority class for a known description. 
        /// </summary>
        /// <param name="description">Description of a priority to instantiate.</param>
        public Priority(string description)
        {
            // When no description matches, the ID from GetID is passed to Get as it is.
            record.Get(DBIncidentPriority.GetID(Utils.SqlEscape("cDescription = '{0}'", description)));
        }

        #endregion

        #region Public Static Methods
        /// <summary>
        /// The Find method is used to search the database for a matching Incident Priority.
        /// </summary>
        /// <param name="criteria">The 'criteria' parameter contains the SQL style search
        /// criteria. </param>
        /// <returns>Returns the ID in the database of the matching item, else -1.</returns>
        public static int Find(string criteria)
        {
            // The documented result when nothing matches is -1.
            return DBIncidentPriority.GetID(criteria);
        }

        #endregion

        #region Public Static Methods
        /// <summary>
        /// Custom List function to return the current list of priorities, filtered by optional criteria string.
        /// </summary>
        /// <param name="criteria">The 'criteria' parameter contains the SQL style search
        /// criteria.</param> 
        /// <returns>Returns a DataTable of the matching entries.
        /// </returns>		
        public DataTable List(string criteria)
        {
            // This is an instance method even though it uses no instance state, so a Priority
            // object is needed just to call it.
            return DBIncidentPriority.List(string.Empty, criteria);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Looks up the row flagged bDefault; if several rows have the flag, which one wins depends
        /// on GetID.
        /// </summary>
        public  Priority GetDefault()
        {
            // If no default exists, the -1 from Find is passed to the constructor.
            return new Priority(Find("bDefault = 1"));
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the ID of the record in the database. 
        /// </summary>
        public override int ID
        {
            // ID and LongID both return idIncidentPriority.
            get { return record.idIncidentPriority; }
        }

        /// <summary>
        /// Gets the ID of the record in the database. 
        /// </summary>
        public override long LongID
        {
            get { return record.idIncidentPriority; }
        }


        #region internal override void Save()
        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }
        #endregion
        /// <summary>
        /// Gets or sets the description of this priority.
        /// </summary>
        public string Description
        {
            get { return record.cDescription; }
            set { record.cDescription =value; }
        }

        /// <summary>
        /// Gets or sets the linked colour to a priority. The colours are defined using 
        /// RGB Hexadecimal colour value.
        /// </summary>
        public int Colour
        {
            // Stored as a plain integer; the value is not checked.
            get { return record.iColor; }
            set { record.iColor = value; }
        }

        /// <summary>
        /// Determines whether priority is default or not.
        /// </summary>
        public bool IsDefault
        {
            // Read-only here; this class offers no way to change the default.
            get { return record.bDefault; }
        }


        #endregion


    }
}
