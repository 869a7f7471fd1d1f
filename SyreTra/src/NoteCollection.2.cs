/*
 * Keeps the notes attached to one owner, which must be an InventoryItem, Customer, Supplier or a
 * direct subclass of one of them. The owning constructor maps the owner type to a note table name,
 * reads the owner's ID by reflection, and loads at most one stored note for that table and ID.
 * Add(string[]) either creates the first note or appends a new header and text block to every note
 * already held. Removed notes that were saved before are queued, and Save writes the held notes
 * first and then deletes the queued ones. Handlers on CollectionChanged are told each time a note
 * is added or removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Represents a collection of object notes.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class NoteCollection : CollectionBase
    {
        #region Class and Enums
        /// <summary>
        /// Payload for CollectionChanged: the note that changed and whether it was added or
        /// deleted.
        /// </summary>
        public class NoteCollectionChangedEventArgs : System.EventArgs
        {
            public Note NoteRecord;
            public NoteChangeAction Action;

            public NoteCollectionChangedEventArgs(Note noteRecord, NoteChangeAction action)
            {
                this.NoteRecord = noteRecord;
                this.Action = action;
            }

        }
        #endregion

        #region Delegate
        public delegate void NoteChangedEventHandler(object sender, NoteCollectionChangedEventArgs e);
        #endregion
        /// <summary>
        /// Raised by the private Add(Note), so it also fires for each note loaded in the
        /// constructor, and by Remove. Handlers attached after construction see only later changes.
        /// </summary>
        public event NoteChangedEventHandler CollectionChanged;

        public void OnCollectionChanged(NoteCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }


        /// <summary>
        /// Notes removed from the collection that already had a database ID. They stay here until
        /// Save or Delete calls DeleteFinal on them.
        /// </summary>
        private readonly ArrayList deletedItems = new ArrayList();
        private object owner;

        internal NoteCollection()
        {
        }

        internal NoteCollection(object owner)
        {
            this.owner = owner;

            InitiateNoteVariables();

            // Load notes 
            LoadNote();
        }

        /// <summary>
        /// Gets the Note object giving the index given.
        /// </summary>
        public Note this[int index]
        {
            get
            {
                return (Note)InnerList[index];
            }
            set
            {
                InnerList[index] = value;
            }
        }
        /// <summary>
        /// Set only by InitiateNoteVariables when an owner is given. TableName is the upper-case
        /// string used in the load query, and NoteTableName is the enum copied onto new notes.
        /// </summary>
        private Type Type { get; set; }
        private string TableName { get; set; }
        private NoteTableName NoteTableName { get; set; }
        private int TableID { get; set; }
        private int AgentID { get; set; }

        /// <summary>
        /// True as soon as the collection holds any note. Add(string[]) uses it to choose between
        /// creating a note and appending to existing ones.
        /// </summary>
        private bool IsExisting
        {
            get
            {
                return !object.Equals(Count, 0);
            }
        }

        #region Private Procedures
        private void InitiateNoteVariables()
        {
            if (owner != null)
            {
                Type = owner.GetType();
                // Only one level of inheritance is unwrapped. A subclass of InventoryItem is
                // looked up as InventoryItem, but a subclass of that subclass keeps its own type
                // and is then rejected below.
                if (Type.IsSubclassOf(typeof(InventoryItem)) || Type.IsSubclassOf(typeof(Customer)) || Type.IsSubclassOf(typeof(Supplier)))
                {
                    Type = Type.BaseType;
                }

                if (!noteList.ContainsKey(Type))
                {
                    throw new EvolutionException(string.Format("Type : '{0}' is not supported by the note collection.", Convert.ToString(Type)));
                }
                else
                {
                    this.TableName = noteList[Type].TableName;
                    this.NoteTableName = noteList[Type].EnumTableName;
                }

                // Get owner id.
                TableID = (int)owner.GetType().GetProperty("ID").GetValue(owner, null);

                // A current agent ID of 0 falls back to agent 1. This ID is given to the note that
                // Add(string[]) creates.
                AgentID = (DatabaseContext.CurrentAgentID != 0) ? DatabaseContext.CurrentAgentID : 1;
            }
        }

        private void LoadNote()
        {
            try
            {
                // Clear collection
                InnerList.Clear();

                // The filter matches the stored table-name string and the owner ID as text, and
                // rows are ordered by idNotes. TopDataRow(…, 1) keeps only the first row, so at
                // most one note is loaded, the one with the lowest idNotes for this owner.
                foreach (DataRow row in TopDataRow(DBNotes.List(string.Empty, string.Format("{0} = '{1}' and {2} = '{3}'", "cNOTETBLTableName", TableName, "cNOTETBLTableID", Convert.ToString(TableID)), "idNotes"), 1).Rows)
                {
                    var note = new Note((int)row["idNotes"], owner);
                    note.IsLoading = true;
                    Add(note);

                    note.IsLoading = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the schema of dt and imports rows until count rows have been copied. For example,
        /// with count = 1 and three rows, only the first row is imported and the rest are skipped.
        /// </summary>
        private static DataTable TopDataRow(DataTable dt, int count)
        {
            var dNewTable = dt.Clone();
            int rcount = 0;

            foreach (DataRow drow in dt.Rows)
            {
                if (rcount < count)
                {
                    dNewTable.ImportRow(drow);
                    rcount++;
                }
                if (rcount > count)
                {
                    break;
                }
            };
            return dNewTable;
        }


        /// <summary>
        /// Every held note is stamped with the current time and agent (again 1 when no agent is
        /// current). Note.Text then inserts the new header and lines after the RTF font preamble,
        /// so the newest entry ends up above the older ones.
        /// </summary>
        private void AddToExisting(string[] message)
        {
            foreach (Note note in this)
            {
                note.UpdateOwner(owner);
                note.Modified = DateTime.Now;
                note.AgentID = (DatabaseContext.CurrentAgentID != 0) ? DatabaseContext.CurrentAgentID : 1;
                note.Text = message;
            }
        }

        #endregion

        /// <summary>
        /// Creates a rich text formatted string containing all the notes in this collection.
        /// </summary>
        public string DisplayAsRTF()
        {
            string result = string.Empty;
            foreach (Note note in this)
            {
                result += note.RTFText;
            }

            return result;
        }

        /// <summary>
        /// Returns a text version of all the notes in the stock item
        /// </summary>
        /// <returns></returns>
        public string DisplayAsText()
        {
            using (RichTextBox textBox = new RichTextBox())
            {
                // A WinForms RichTextBox parses the concatenated RTF, and its Text gives the note
                // content without formatting. The box is disposed when the using block ends.
                textBox.Rtf = DisplayAsRTF();
                return textBox.Text;
            }
        }

        /// <summary>
        /// Adds message to note collection.
        /// </summary>
        /// <param name="message">String array of note messages. Environment.newline defines carriage return.</param>
        public void Add(string[] message)
        {
            // The first call creates a note whose table name, owner ID, creation time,
            // modification time and agent all come from the collection's state. Once any note
            // exists, the message is added to the existing notes and no second note is created.
            if (IsExisting == false)
            {
                var note = new Note(owner)
                {
                    TableName = this.NoteTableName,
                    TableID = TableID,
                    Created = DateTime.Now,
                    Modified = DateTime.Now,
                    AgentID = AgentID
                };

                note.Text = message;

                Add(note);
            }
            else
            {
                AddToExisting(message);
            }
        }

        private void Add(Note noteRecord)
        {
            // Ensure note is not null.
            RecordBase.RejectNull(noteRecord, "Null note reference passed to the note collection Add method.");

            InnerList.Add(noteRecord);

            // Raise event.
            OnCollectionChanged(new NoteCollectionChangedEventArgs(noteRecord, NoteChangeAction.Added));
        }

        /// <summary>
        /// Removes the specified line.
        /// </summary>
        public void Remove(Note noteRecord)
        {

            // Ensure note is not null.
            RecordBase.RejectNull(noteRecord, "Null note reference passed to the note collection Remove method.");

            // Call the default item remover.
            InnerList.Remove(noteRecord);

            // Notes that were never saved (ID 0) are dropped without being queued, because there
            // is no database row to delete.
            if (noteRecord.ID > 0)
            {
                deletedItems.Add(noteRecord);
            }

            // Raise collection changed event.
            OnCollectionChanged(new NoteCollectionChangedEventArgs(noteRecord, NoteChangeAction.Deleted));
        }

        /// <summary>
        /// Removes the note at the specified index.
        /// </summary>
        public void RemoveAt(int index)
        {
            Remove(this[index]);
        }

        /// <summary>
        /// Notes still in the list are saved before any queued deletions run. The queue is then
        /// emptied so a later Save does not delete the same notes again.
        /// </summary>
        internal void Save()
        {
            // Save notes.
            foreach (Note note in InnerList)
            {
                note.Save();
            }

            // Remove deleted notes.
            foreach (Note note in deletedItems)
            {
                note.DeleteFinal();
            }

            deletedItems.Clear();
        }

        /// <summary>
        /// Removes both the held notes and those already queued, then empties both lists.
        /// </summary>
        internal void Delete()
        {
            // Remove notes.
            foreach (Note note in InnerList)
            {
                note.Delete();
            }

            // Remove notes already queued for deletion.
            foreach (Note note in deletedItems)
            {
                note.DeleteFinal();
            }

            InnerList.Clear();
            deletedItems.Clear();
        }

        public enum NoteChangeAction
        {
            Added,
            Deleted,
        }

        private class TableTuple<T1, T2>
        {
            public T1 EnumTableName { get; set; }
            public T2 TableName { get; set; }

            public TableTuple(T1 Item1, T2 Item2)
            {
                EnumTableName = Item1;
                TableName = Item2;
            }
        }

        /// <summary>
        /// Maps each supported owner type to its enum and table string. The strings equal the
        /// upper-cased enum names that Note.TableName stores, so the LoadNote query matches the
        /// notes this collection saves.
        /// </summary>
        private static readonly Dictionary<Type, TableTuple<NoteTableName, string>> noteList = new Dictionary<Type, TableTuple<NoteTableName, string>>()
        {
            { typeof(InventoryItem), new TableTuple<NoteTableName, string>(SyreTra.NoteTableName.StkItem, "STKITEM") },
            { typeof(Customer), new TableTuple<NoteTableName, string>(SyreTra.NoteTableName.Client, "CLIENT") },
            { typeof(Supplier), new TableTuple<NoteTableName, string>(SyreTra.NoteTableName.Vendor, "VENDOR") },
        };

        /// <summary>
        /// The copy is built with the parameterless constructor, so it has no owner, table data or
        /// event handlers, and deletedItems is not carried over. Each Note.Clone also resets its
        /// table ID to 0.
        /// </summary>
        public object Clone()
        {
            var cloned = new NoteCollection();
            foreach (Note note in this)
            {
                cloned.InnerList.Add(note.Clone());
            }

            return cloned;
        }

    }

}
