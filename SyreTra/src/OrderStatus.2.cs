using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// The status of an open order.
    /// </summary>
    public class OrderStatus : BranchedRecordBase
    {
        DBOrdersSt  record = new DBOrdersSt();

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the OrderStatus class.
        /// </summary>
        public OrderStatus()
            : base()
        { }

        /// <summary>
        /// Initializes a new instance of the OrderStatus class for a known reference.
        /// </summary>
        /// <param name="id">Status ID.</param>
        public OrderStatus(int id)
        {
            // The status ID is its StatusCounter.
            record.Get(id);
        }

        /// <summary>
        /// Initializes a new instance of the OrderStatus class for a known description.
        /// </summary>
        /// <param name="code">Status description.</param>
        public OrderStatus(string code)
        {
            // The description goes through SqlEscape before it is placed in the criteria, so
            // quotes in it cannot break the statement.
            record.Get(Utils.SqlEscape("StatusDescrip = '{0}'", code));
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the ID of the status.
        /// </summary>
        public override int ID
        {
            // ID and LongID both return StatusCounter, so they always agree.
            get { return record.StatusCounter; }
        }

        /// <summary>
        /// Gets the ID of the status.
        /// </summary>
        public override long LongID
        {
            get { return record.StatusCounter; }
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
        /// Gets or sets status description.
        /// </summary>
        public string Description
        {
            get { return record.StatusDescrip; }
            set { record.StatusDescrip = value; }
        }
        #endregion

        #region Public Static Methods
        /// <summary>
        /// Gets a status ID from system. 
        /// </summary>
        /// <param name="criteria">Delimited criteria to search the system for status record. </param>
        /// <returns>The record ID of the status.</returns>
        /// <remarks>
        /// <para>Criteria is defined like '<i>column name</i> = '<i>value</i>'. Multiple criteria 
        /// with AND or OR clause are supported e.g. 'cDescription = 'Open Orders' AND iBranchID = 3'.
        /// </para>
        ///	<para>SQL escape sequences can be used.</para>				
        /// </remarks>
        /// <exception cref="SyreTra.EvolutionException">Status not found.</exception>
        public static int Find(string criteria)
        {
            // Criteria are passed straight to the query, so the caller has to escape any values.
            return DBOrdersSt.GetID(criteria);
        }
        #endregion
    }
}
