using System;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Object model representation of an Evolution stock item note.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Note : BranchedRecordBase
    {
        #region Internal Members

        /// <summary>
        /// Specifies whether the note is loading data from the database.
        /// </summary>
        public bool IsLoading { get; set; }

        // Evolution database record business object.
        private DBNotes record = new DBNotes();
        // Enum type of the owning table.
        private NoteTableName tableName;
        // Reference to the agent object.
        private Agent agent;
        // Hold the reference of the main owner object.
        private object owner;

        internal Note()
        {
        }

        internal Note(object owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Loads the stored note but leaves the owner unset, so Save and Delete reject this note
        /// until UpdateOwner is called.
        /// </summary>
        internal Note(int id)
        {
            // Load record from Evolution database via cache.
            record = (DBNotes)RecordCacheManager.Fetch(typeof(DBNotes), id);
        }

        internal Note(int id, object owner)
        {
            // Load record from Evolution database via cache.
            record = (DBNotes)RecordCacheManager.Fetch(typeof(DBNotes), id);
            UpdateOwner(owner);
        }

        #endregion

        /// <summary>
        /// Gets the unique Evolution 32-bit integer identifier of the note.
        /// </summary>
        public override int ID
        {
            get { return record.idNotes; }
        }

        /// <summary>
        /// Gets the unique Evolution 64-bit integer identifier of the note.
        /// </summary>
        public override long LongID
        {
            get { return record.idNotes; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// Gets or sets the type of object the note belongs to; must be of type NoteTableName.
        /// </summary>
        public NoteTableName TableName
        {
            get
            {
                // The enum is parsed lazily from the stored name and then cached; a stored name
                // that matches no enum value makes Enum.Parse throw.
                if (tableName == NoteTableName.NotSet && !string.IsNullOrEmpty(record.cNOTETBLTableName))
                {
                    tableName = (NoteTableName)Enum.Parse(typeof(NoteTableName), record.cNOTETBLTableName, true);
                }

                return tableName;
            }
            set
            {
                if (value == NoteTableName.NotSet)
                {
                    record.cNOTETBLTableName = string.Empty;
                }
                else
                {
                    // Always stored in upper case.
                    record.cNOTETBLTableName = Convert.ToString(value).ToUpper();
                }

                // The cached enum is kept in step with the record so the getter does not parse
                // again.
                tableName = value;
            }
        }

        /// <summary>
        /// Gets or sets the ID of object the note belongs to; must be an object referenced by Evolution tableNames.
        /// </summary>
        public int TableID
        {
            get
            {
                // Throws if the stored ID text is empty or not a number, so a new record must have
                // TableID set before it is read.
                return int.Parse(record.cNOTETBLTableID);
            }
            set
            {
                record.cNOTETBLTableID = Convert.ToString(value);
            }
        }

        /// <summary>
        /// Gets or sets the note creation date.
        /// </summary>
        public System.DateTime Created
        {
            get
            {
                return record.dNOTETBLCreated;
            }
            set
            {
                record.dNOTETBLCreated = value;
            }
        }

        /// <summary>
        /// Gets or sets the note modified date.
        /// </summary>
        public System.DateTime Modified
        {
            get
            {
                return record.dNOTETBLModified;
            }
            set
            {
                record.dNOTETBLModified = value;
            }
        }

        /// <summary>
        /// Gets or sets the agent reference.
        /// </summary>
        public Agent Agent
        {
            get
            {
                // An agent ID of zero or less means no agent, so the getter returns null rather
                // than loading one.
                if (agent == null && record.iNOTETBLAgentID > 0)
                {
                    agent = new Agent(record.iNOTETBLAgentID);
                }
                return agent;
            }
            set
            {
                agent = value;
                if (value == null)
                {
                    record.iNOTETBLAgentID = 0;
                }
                else
                {
                    record.iNOTETBLAgentID = agent.ID;
                }
            }
        }

        /// <summary>
        /// Gets or sets the note agent ID.
        /// </summary>
        public int AgentID
        {
            get
            {
                return record.iNOTETBLAgentID;
            }
            set
            {
                // A new Agent is only built when the ID changes, so setting the same ID keeps the
                // cached agent object.
                if (record.iNOTETBLAgentID != value)
                {
                    agent = new Agent(value);
                    record.iNOTETBLAgentID = value;
                }
                //else keep the current agent.
            }
        }

        //The heading for the notes to be created. It consists of the time, date and agentname
        private string Header
        {
            get
            {
                // Gives text such as "Monday, 3 March 2025 at 2:05:09 PM"; the quoted "at" is
                // emitted literally, and day and month names follow the current culture.
                string specifier = $"dddd, d MMMM yyyy '{"at"}' h:mm:ss tt";
                // Reads Agent.Name directly, so a note whose agent ID is zero throws here when
                // text is added.
                return string.Format("{0} by {1}:",
                    Modified.ToString(specifier),
                    this.Agent.Name);
            }
        }

        /// <summary>
        /// Sets the note text; the lines are added under a header with the modified date and agent.
        /// </summary>
        public string[] Text
        {
            set
            {
                // An empty note gets a full RTF document; otherwise the new entry is spliced in so
                // it appears above the older entries.
                if (string.IsNullOrEmpty(RTFText))
                {

                    RTFText = CreateNewRTF(Header, value);
                    return;
                }
                RTFText = InsertLineIntoRTF(RTFText, Header, value);
            }
        }
        /// <summary>
        /// Gets the note in RTF format.
        /// </summary>
        internal string RTFText
        {
            get
            {
                return record.nNOTETBLText;
            }
            set
            {
                record.nNOTETBLText = value;
            }
        }

        protected internal override void OnSave()
        {

            // Ensure note is not null.
            RecordBase.RejectNull(owner, "A note record needs to be part of an object collection.");
            // Fills in TableID from the owner's ID when it is still zero, so a note created before
            // its owner was saved picks up the owner's ID.
            UpdateOwner(owner);

            // Save to Evolution.
            if (ID == 0)
            {
                record.Insert();
            }
            else
            {
                record.Update();
            }
        }

        protected internal override void OnDelete()
        {
            if (owner == null)
            {
                throw new EvolutionException("A note record cannot be deleted unless it belongs to an object.");
            }

            // A note that was never stored has nothing to remove in the database.
            if (ID != 0)
            {
                record.Delete();
            }
        }

        /// <summary>
        /// Returns the ID of the note matching the criteria.
        /// </summary>
        public static int Find(string criteria)
        {
            return DBNotes.GetID(criteria);
        }

        /// <summary>
        /// Returns a table of notes matching the criteria.
        /// </summary>
        public static DataTable List(string criteria)
        {
            return DBNotes.List("", criteria, "");
        }

        public Note Clone()
        {
            // The memberwise copy shares the owner and agent references; only the record is copied
            // separately below.
            Note cloned = (Note)MemberwiseClone();

            cloned.record = (DBNotes)record.Clone();
            // Clears the table ID so the copy links to whichever owner saves it next, through
            // UpdateOwner.
            cloned.record.cNOTETBLTableID = Convert.ToString(0);

            return cloned;
        }

        internal void DeleteFinal()
        {
            record.Delete();
        }

        internal void UpdateOwner(object owner)
        {
            this.owner = owner;
            // Only a zero TableID is replaced, so an owner that is already linked is never
            // re-pointed; the owner must expose an int ID property.
            TableID = object.Equals(TableID, 0) ? (int)owner.GetType().GetProperty("ID").GetValue(owner, null) : TableID;
        }

        /// <summary>
        /// True only when the note's TableID matches an existing stock item, customer or supplier
        /// of the given type.
        /// </summary>
        internal bool ValidOwner(Type type)
        {
            if (type == typeof(InventoryItem) && InventoryItem.Find($"StockLink = {TableID}") != -1)
            {
                return true;
            }

            if (type == typeof(Customer) && Customer.Find($"DCLink = {TableID}") != -1)
            {
                return true;
            }

            if (type == typeof(Supplier) && Supplier.Find($"DCLink = {TableID}") != -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates a new rich text format for the note by adding the header bolded.
        /// </summary>
        /// <param name="header">The heading of the note</param>
        /// <param name="message">The note text to be added</param>
        /// <returns>RTF Formatted string with header bolded</returns>
        private string CreateNewRTF(string header, string[] message)
        {

            string noteText = string.Join(Environment.NewLine, message);

            string rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0\\fnil\\fcharset0 Tahoma;}}" +
                        "\\viewkind4\\uc1\\pard\\lang1033\\b\\f0\\fs16 ";
            // The header is kept on one line in bold; each line break in the text becomes an RTF
            // paragraph, and three empty paragraphs separate this entry from the next.
            rtf += header.Replace(Environment.NewLine, "") + "\\b0\\par\r\n\\par\r\n" + noteText.Replace(Environment.NewLine, "\\par\r\n") +
                        "\\par\r\n\\par\r\n\\par\r\n}";

            return rtf;
        }

        /// <summary>
        /// Creates a new rich text format for the note by adding the new line to an existing note bolded
        /// </summary>
        /// <param name="rtf">The rtf of the existing note to add to</param>
        /// <param name="header">The heading of the note</param>
        /// <param name="message">The note text to be added</param>
        /// <returns>RTF Formatted string with header bolded</returns>
        private string InsertLineIntoRTF(string rtf, string header, string[] message)
        {
            string noteText = string.Join(Environment.NewLine, message);

            //Find the last entry in the font table. Tahoma in our case
            int index = rtf.IndexOf(";}}");
            // If the expected font table or formatting marker is missing, the note is returned
            // unchanged and the new text is dropped.
            if (index < 0)
            {
                return rtf;
            }

            //find first entry point after the font table that contains the rtf of the note         
            index = rtf.IndexOf(@"fs16 ", index);
            if (index < 0)
            {
                return rtf;
            }

            //Increase the index by the size of the search string
            index += @"fs16 ".Length;

            //get a substring from the rtf to the end of the font table
            string newRTF = rtf.Substring(0, index);

            //Add the header in bold
            newRTF += header.Replace(Environment.NewLine, "") + "\\b0\\par\r\n\\par\r\n" + noteText.Replace(Environment.NewLine, "\\par\r\n") +
                        "\\par\r\n\\par\r\n\\par\r\n\\b ";

            //Append the extract of the note from the insertion point on so that we keep the formatting of the note
            newRTF += rtf.Substring(index);

            return newRTF;
        }
    }
}
