/*
 * Wraps one notes row that holds RTF text for a stock item, customer or supplier, keyed by a table
 * name and the owner's ID. Assigning Text builds a bold header from Modified and the agent's name.
 * It then either starts a new RTF document or inserts the entry at the top of the existing body,
 * so the newest entries come first. OnSave relies on UpdateOwner to fill the table ID from the
 * owner, and a note with no owner can be neither saved nor deleted.
 */
namespace SyreTra
{
	using System;
	using System.Runtime.InteropServices;
	using System.Data;
	using System.Windows.Forms;
    using Internal;

	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Note : BranchedRecordBase
	{
        public bool IsLoading { get; set; }
		private Internal.Database.DBNotes record = new Internal.Database.DBNotes();
		private NoteTableName tableName;
		private Agent agent;
		private Object owner;

		internal Note()
		{
		}

		internal Note(Object owner)
		{
			this.owner = owner;
		}
		
		internal Note(int id)
		{
			record = (Internal.Database.DBNotes) RecordCacheManager.Fetch(typeof(SyreTra.Internal.Database.DBNotes), id);
		}
		
		internal Note(int id, Object owner)
		{
			record = (Internal.Database.DBNotes) RecordCacheManager.Fetch(typeof(SyreTra.Internal.Database.DBNotes), id);
			UpdateOwner(owner);
		}

		public override int ID
		{
			get
			{
				return record.idNotes;
			}
		}

		public override long LongID
		{
			get
			{
                return record.idNotes;
			}
		}

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

		public NoteTableName TableName
		{
			get 
			{
				// The parsed enum is cached. While it is still Unknown, each read parses the
				// stored text again, and an empty stored name leaves it Unknown.
				if (tableName == NoteTableName.Unknown) {
					if (!String.IsNullOrEmpty(this.record.cNOTETBLTableName))
						tableName = (NoteTableName) Enum.Parse(typeof(NoteTableName), this.record.cNOTETBLTableName, true);
				}
				return tableName; 
			}
			set 
			{ 
				if (value == NoteTableName.Unknown)
					this.record.cNOTETBLTableName = String.Empty;
				else
					this.record.cNOTETBLTableName = Convert.ToString(value).ToUpper();
				tableName = value;
			}
		}

		public int TableID
		{
			get 
			{
				return int.Parse(this.record.cNOTETBLTableID);
			}
			set 
			{
				this.record.cNOTETBLTableID = Convert.ToString(value); 
			}
		}

		public DateTime Created
		{
			get 
			{
				return this.record.dNOTETBLCreated;
			}
			set 
			{
				this.record.dNOTETBLCreated = value;
			}
		}

		public DateTime Modified
		{
			get 
			{
				return this.record.dNOTETBLModified;
			}
			set 
			{
				this.record.dNOTETBLModified = value;
			}
		}

		public Agent Agent
		{
			get 
			{
				if (this.agent == null)
				{
					// A stored agent ID of zero or less leaves the agent null.
					if (this.record.iNOTETBLAgentID > 0)
						this.agent = new Agent(this.record.iNOTETBLAgentID);
				}
				return this.agent;
			}
			set 
			{
				this.agent = value;
				if (value == null)
					this.record.iNOTETBLAgentID = 0;
				else 
					this.record.iNOTETBLAgentID = this.agent.ID;
			}
		}

		public int AgentID
		{
			get { return this.record.iNOTETBLAgentID; }
			set
			{
				// A new Agent is built only when the ID changes, which keeps the cached agent in
				// step with the stored ID.
				if (this.record.iNOTETBLAgentID != value)
				{
					this.agent = new Agent(value);
					this.record.iNOTETBLAgentID = value;
				}
			}
		}

		private string Header
		{
			get 
			{
				// The header shows the weekday, day, month name and year, the word 'at', and a
				// 12-hour time. Agent.Name needs an agent, so AgentID must be positive before this
				// runs.
				string dateFormat = string.Format("dddd, d MMMM yyyy '{0}' h:mm:ss tt", "at");
				return string.Format("{0} by {1}:", Modified.ToString(dateFormat), Agent.Name);
			}
		}
		public String[] Text 
		{
			// Set Modified and AgentID before Text, because the header is built from them at the
			// moment of assignment.
			set 
			{
				if (string.IsNullOrEmpty(RTFText))
					this.RTFText = CreateNewRTF(Header, value);
				else
					this.RTFText = InsertLineIntoRTF(RTFText, Header, value);
			}
		}

		internal string RTFText
		{
			get { return this.record.nNOTETBLText; }
			set { this.record.nNOTETBLText = value; }
		}

		protected internal override void OnSave()
		{
			RejectNull(owner, "A note record needs to be part of an object collection.");
			UpdateOwner(owner);
			
			if (this.ID.Equals(0)) {
				this.record.Insert();
			} else {
				this.record.Update();
			}
		}

		protected internal override void OnDelete()
		{
			if (this.owner == null)
				throw new EvolutionException("A note record cannot be deleted unless it belongs to an object.");

			if (!this.ID.Equals(0))
				this.record.Delete();
		}

		public static int Find(string criteria)
		{
			return Internal.Database.DBNotes.GetID(criteria);
		}

		public static DataTable List(string criteria)
		{
			return Internal.Database.DBNotes.List("", criteria, "");
		}

		public Note Clone()
		{
			Note note = (Note) this.MemberwiseClone();
			note.record = (Internal.Database.DBNotes) this.record.Clone();
			// The copy's TableID is reset to 0 so that the next UpdateOwner call takes the new
			// owner's ID instead of keeping this one.
			note.record.cNOTETBLTableID = Convert.ToString(0);
			return note;
		}

		internal void DeleteFinal()
		{
			this.record.Delete();
		}
		
		internal void UpdateOwner(Object owner)
		{
			this.owner = owner;
			// A nonzero TableID is kept. Only a zero one is replaced by the owner's ID property,
			// which is read by reflection, so the owner must expose an int ID.
			this.TableID = Equals(this.TableID, 0) ? (int) owner.GetType().GetProperty("ID").GetValue(owner, null) : this.TableID;
		}

		internal bool ValidOwner(Type type)
		{
			// Find returns -1 when no row matches, so true means the stored TableID still names a
			// row in the table for the given type.
			if (type == typeof(InventoryItem) && InventoryItem.Find("StockLink = " + this.TableID) != -1)
				return true;
			else if (type == typeof(Customer) && Customer.Find("DCLink = " + this.TableID) != -1)
				return true;
			else if (type == typeof(Supplier) && Supplier.Find("DCLink = " + this.TableID) != -1)
				return true;
			else
				return false;
		}

		private string CreateNewRTF(string header, string[] message)
		{
			string noteMessage = string.Join(Environment.NewLine, message);

			string noteText = @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fnil\fcharset0 Tahoma;}}\viewkind4\uc1\pard\lang1033\b\f0\fs16 ";
			noteText += header.Replace(Environment.NewLine, "") + "\\b0\\par\r\n";
			noteText += "\\par\r\n";
			// Each line break in the message becomes an RTF paragraph break, and two empty
			// paragraphs separate this entry from the next.
			noteText += noteMessage.Replace(Environment.NewLine, "\\par\r\n") + "\\par\r\n";
			noteText += "\\par\r\n";
			noteText += "\\par\r\n";
			noteText += @"}";

			return noteText;
		}
		
		private string InsertLineIntoRTF(string rtf, string header, string[] message)
		{
			string noteMessage = string.Join(Environment.NewLine, message);

			// Finds the end of the font table, then the first 'fs16 ' after it, where the body
			// text begins. If either marker is missing, the RTF is returned unchanged and the new
			// entry is dropped.
			int indexOfFonts = rtf.IndexOf(";}}");
			if (indexOfFonts < 0)
				return rtf;

			int indexOfBody = rtf.IndexOf("fs16 ", indexOfFonts);
			if (indexOfBody < 0)
				return rtf;

			indexOfBody += "fs16 ".Length;

			string newRTF = rtf.Substring(0, indexOfBody);
			newRTF += header.Replace(Environment.NewLine, "") + "\\b0\\par\r\n";
			newRTF += "\\par\r\n";
			newRTF += noteMessage.Replace(Environment.NewLine, "\\par\r\n") + "\\par\r\n";
			newRTF += "\\par\r\n";
			newRTF += "\\par\r\n";
			// The inserted \b0 ended bold, so \b turns it back on for the older header that
			// follows.
			newRTF += @"\b ";
			newRTF += rtf.Substring(indexOfBody);

			return newRTF;
		}
	}
}
