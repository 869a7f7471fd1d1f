/*
 * Keeps the notes for one stock item, customer or supplier, found by mapping the owner's type to a
 * notes table name and reading the owner's ID by reflection. Loading keeps at most the first
 * stored note. Add either creates that single note or appends the message to every loaded note.
 * Removals of stored notes are queued and deleted from the database only when Save runs, after the
 * remaining notes are saved, or when Delete runs. Each Add or Remove raises CollectionChanged.
 */
using System.Windows.Forms;

namespace SyreTra
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Runtime.InteropServices;
    using SyreTra.Internal;
    using SyreTra.Internal.Database;


	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class NoteCollection : CollectionBase 
	{
		/// <summary>
		/// Maps each supported owner type to its note table enum and to the table text used in
		/// queries. Any other type is rejected when the collection is built.
		/// </summary>
		private static readonly Dictionary<Type, TableTuple<NoteTableName, string>> noteList = new Dictionary<Type, TableTuple<NoteTableName, string>>() {
			{typeof(InventoryItem), new TableTuple<NoteTableName, string>(NoteTableName.StkItem, "STKITEM")},
			{typeof (Customer), new TableTuple<NoteTableName, string>(NoteTableName.Client, "CLIENT")},
			{typeof (Supplier), new TableTuple<NoteTableName, string>(NoteTableName.Vendor, "VENDOR")}
		};

		public class NoteCollectionChangedEventArgs : EventArgs 
		{
			public Note NoteRecord;
			public NoteChangeAction Action;

			public NoteCollectionChangedEventArgs(Note noteRecord, NoteChangeAction action)
			{
				this.NoteRecord = noteRecord;
				this.Action = action;
			}
		}

		public enum NoteChangeAction 
		{
			Added,
			Deleted,
		}

		public delegate void NoteChangedEventHandler(object sender, NoteCollectionChangedEventArgs e);

		public event NoteChangedEventHandler CollectionChanged;
		
		public void OnCollectionChanged(NoteCollectionChangedEventArgs e) 
		{
			if (CollectionChanged != null)
			{
				CollectionChanged(this, e);
			}
		}

		/// <summary>
		/// Holds notes that were removed after being stored, waiting for Save or Delete to delete
		/// them.
		/// </summary>
		private readonly ArrayList deletedItems = new ArrayList();
		private Object owner;

		internal NoteCollection()
		{
		}

		internal NoteCollection(Object owner)
		{
			this.owner = owner;
			InitiateNoteVariables();
			LoadNote();
		}

		public Note this [int index]
		{
			get	{ return (Note) this.InnerList[index]; }
			set { this.InnerList[index] = value; }
		}

		private Type Type { get; set; }
		private string TableName { get; set; }
		private NoteTableName NoteTableName { get; set; }
		private int TableID { get; set; }
		private int AgentID { get; set; }

		private bool IsExisting
		{
			get { return !Equals(Count, 0); }
		}

		private void InitiateNoteVariables()
		{
			if (owner != null) {
				Type = owner.GetType();

				// Only one level of inheritance is undone. A type derived from a subclass of these
				// bases is looked up under its direct base and is rejected.
				if (Type.IsSubclassOf(typeof(InventoryItem)) || Type.IsSubclassOf(typeof(Customer)) || Type.IsSubclassOf(typeof(Supplier)))
					Type = Type.BaseType;

				if (!noteList.ContainsKey(Type))
					throw new EvolutionException(string.Format("Type : '{0}' is not supported by the note collection.", Convert.ToString(Type)));

				this.TableName = noteList[Type].TableName;
				this.NoteTableName = noteList[Type].EnumTableName;

				TableID = (int) owner.GetType().GetProperty("ID").GetValue(owner, null);

				// With no current agent, agent ID 1 is used so that new note headers still have an
				// agent.
				AgentID = DatabaseContext.CurrentAgentID != 0
							  ? DatabaseContext.CurrentAgentID
							  : 1;
			}
		}

		private void LoadNote()
		{
			try 
            {
                InnerList.Clear();
					
				var records = DBNotes.List(string.Empty,
				    $"cNOTETBLTableName = '{TableName}' and cNOTETBLTableID = '{Convert.ToString(TableID)}'",
					"idNotes");

                // Rows come ordered by idNotes, and keeping one means only the owner's lowest-ID
                // note is loaded.
                records = TopDataRow(records, 1);

				foreach (DataRow dr in records.Rows)
                {
					var note = new Note((int) dr["idNotes"], owner){IsLoading = true};
					Add(note);
                    note.IsLoading = false;
                }
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// Clone copies only the schema, then the first count rows are imported. With three rows
		/// and a count of 1, the result holds one row.
		/// </summary>
		static DataTable TopDataRow(DataTable dt, int count)
		{
			var dtNew = dt.Clone();
			var i = 0;
			foreach (DataRow t in dt.Rows)
			{
				if (i < count)
				{
					dtNew.ImportRow(t);
					i++;
				}

				if (i > count)
				{
					break;
				}
			}

			return dtNew;
		}
		private void AddToExisting(string[] message)
		{
			foreach (Note note in this)
			{
				note.UpdateOwner(owner);
				// Modified and AgentID are set before Text so the appended header carries the
				// current time and agent.
				note.Modified = DateTime.Now;
				note.AgentID = DatabaseContext.CurrentAgentID != 0 ? DatabaseContext.CurrentAgentID : 1;
				note.Text = message;
			}
		}

		public string DisplayAsRTF()
		{
			var allRTFNotes = string.Empty;
			foreach (Note note in this)
				allRTFNotes += note.RTFText;

			return allRTFNotes;
		}

		public string DisplayAsText()
		{
			// The RichTextBox parses the combined RTF and returns plain text, and it is disposed
			// when the using block ends.
			using (var textFormattedNote = new RichTextBox {Rtf = DisplayAsRTF()})
				return textFormattedNote.Text;
		}

		public void Add(string[] message)
		{
			if (!IsExisting) {
				// Initializer order matters here: AgentID and Modified are assigned before Text,
				// whose setter builds the header from them.
				var newNote = new Note(owner)
				                         {
											TableName = NoteTableName,
											TableID = TableID, 
											Created = DateTime.Now, 
											Modified = DateTime.Now, 
											AgentID = AgentID,
											Text = message
				                         };

				Add(newNote);
		    }
		    else
				AddToExisting(message);
		}

		private void Add(Note noteRecord)
		{
			RecordBase.RejectNull(noteRecord, "Null note reference passed to the note collection Add method.");

			this.InnerList.Add(noteRecord);
			OnCollectionChanged(new NoteCollectionChangedEventArgs(noteRecord, NoteChangeAction.Added));
		}

		public void Remove(Note noteRecord)
		{
			RecordBase.RejectNull(noteRecord, "Null note reference passed to the note collection Remove method.");

			this.InnerList.Remove(noteRecord);
			// Notes that were never stored have ID 0 and are simply dropped.
			if (noteRecord.ID > 0)
				deletedItems.Add(noteRecord);
			OnCollectionChanged(new NoteCollectionChangedEventArgs(noteRecord, NoteChangeAction.Deleted));
		}

		public void RemoveAt(int index)
		{
			Remove(this[index]);
		}

		internal void Save()
		{
			foreach (Note note in this.InnerList) {
				note.Save();
			}

			foreach (Note note in this.deletedItems) {
				note.DeleteFinal();
			}

			this.deletedItems.Clear();
		}

		internal void Delete()
		{
			foreach (Note note in this.InnerList) {
				note.Delete();
			}

			foreach (Note note in this.deletedItems) {
				note.DeleteFinal();
			}

			this.InnerList.Clear();
			this.deletedItems.Clear();
		}

		public object Clone()
		{
			// The copy has no owner, and each cloned note has table ID 0 until it is given one.
			NoteCollection notes = new NoteCollection();
			foreach (Note note in this) {
				notes.InnerList.Add(note.Clone());
			}

			return notes;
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
	}
}
