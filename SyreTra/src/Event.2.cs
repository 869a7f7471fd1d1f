using SyreTra.Internal.Database;
using Data = System.Data;

namespace SyreTra
{
    /// <summary>
    /// Represents a calendar event.
    /// </summary>
    internal class Event : BranchedRecordBase
    {
        #region Private/internal

        private Agent agent;
        private DBCMEvent @record = new DBCMEvent();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Event"/> class.
        /// </summary>
        public Event()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Event"/> class
        /// and links it to the <paramref name="Event"/> with the specified ID.
        /// </summary>
        /// <param name="id">The ID of the <see cref="Event"/> to link to.</param>
        public Event(int id)
    	{
            @record.Get(id);
    	}

        #endregion

        #region RecordBase Overrides

        public override int ID
        {
            get { return @record.idEvent; }
        }

        public override long LongID
        {
            get { return @record.idEvent; }
        }

        #endregion

        #region IBranched implementation

        internal override int getBranchID()
        {
            return @record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            @record.BranchID = value;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the outline of the event.
        /// </summary>
        public string Outline
        {
            get { return @record.cEventOutline; }
            set { @record.cEventOutline = value; }
        }

        /// <summary>
        ///  Gets or sets the description of the event.
        /// </summary>
        public string Description
        {
            get { return @record.cDescription; }
            set
            {
                if (@record.cDescription == value)
                    return;

                @record.cDescription = value;
            }
        }

        public int AgentID
        {
            get { return @record.iAgentID; }
        }

        /// <summary>
        /// Gets or sets the agent to whom the event belongs.
        /// </summary>
        /// <value>The Agent associated with the event.</value>
        public Agent Agent
        {
            // An agent ID of zero or less means no agent; a found agent is cached.
            get { return agent ?? (agent = (@record.iAgentID <= 0 ? null : new Agent(@record.iAgentID))); }
            set
            {
                if (value == null)
                {
                    @record.iAgentID = 0;
                    agent = null;
                    return;
                }

                // Only saved agents may be set, since their ID is what gets stored.
                RecordBase.RejectUnsaved(value);
                agent = value;

                @record.iAgentID = value.ID;
            }
        }

        /// <summary>
        /// Gets or sets the start of the event.
        /// </summary>
        /// <value>Start of the event.</value>
        public System.DateTime Start
        {
            get { return @record.dStartTime; }
            set { @record.dStartTime = value; }
        }

        /// <summary>
        /// Gets or sets the end of the event.
        /// </summary>
        /// <value>End of the event.</value>
        public System.DateTime End
        {
            get { return @record.dEndTime; }
            set { @record.dEndTime = value; }
        }

        /// <summary>
        /// Gets or sets the value specifying whether the event is an all day event.
        /// </summary>
        /// <value>True if all day event, False otherwise.</value>
        public bool IsAllDayEvent
        {
            get { return @record.bAllDayEvent; }
            set { @record.bAllDayEvent = value; }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Gets the ID of a calendar event matching the criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>The ID.</returns>
        public static int Find (string criteria)
        {
            return DBCMEvent.GetID (criteria);
        }

        /// <summary>
        /// Returns a list of calendar events matching the specified criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>The list.</returns>
        public static System.Data.DataTable List (string criteria)
        {
            return DBCMEvent.List ("", criteria);
        }
        #endregion

        #region RecordBase overrides
        /// <summary>
        /// Attempts to save the event to the system database.
        /// </summary>
        protected internal override void OnSave()
        {
            if (this.Agent == null)
            {
                throw new EvolutionException("An event requires an agent.");
            }

            // A null outline throws NullReferenceException rather than this message.
            if (Outline.Length == 0)
            {
                throw new EvolutionException("An event requires an outline.");
            }

            if (ID == 0)
            {
                @record.Insert ();
            }
            else
            {
                @record.Update ();
            }
        }

        /// <summary>
        /// Deleting an event is not supported.
        /// </summary>
        protected internal override void OnDelete()
        {
            throw new System.NotSupportedException();
        }
        #endregion
    }
}
