/*
 * Wraps one stored-document row. The constructors require a configured storage folder and load the
 * row by ID or by description, and the properties read and write its fields. Saving through
 * Save(string) copies the chosen file into that folder under a generated 20-letter name, then
 * inserts or updates the row. Path joins the folder setting and that name, so both must be set for
 * the file to be reachable. Icons are kept as saved icon bytes, and a generic file icon is filled
 * in when none was set. Links to incidents or opportunities are added only once per pair.
 */
namespace SyreTra
{
	using System;
	using System.Data;

	using SyreTra.Internal.Database;
	using System.IO;

	/// <summary>
	/// Document accessor class.
	/// </summary>
	public class Document : BranchedRecordBase
	{
		/// <summary>
		/// Holds every persisted field; the properties below read and write it directly, so nothing
		/// is stored until OnSave inserts or updates it.
		/// </summary>
		private DBDocStore record = new DBDocStore();

		/// <summary>
		/// Source file to copy on the next save; set only by Save(string) and empty otherwise, in
		/// which case OnSave requires an existing PhysicalName.
		/// </summary>
		private string copyFileLocation = string.Empty;

		/// <summary>
		/// Cached category object; null means not yet loaded, and setting CategoryID clears it so
		/// the next Category read loads the new ID.
		/// </summary>
		private DocumentCategory category = null;

		/// <summary>
		/// Construct an (empty) document accessor object.
		/// </summary>
		public Document() : base()
		{
			// New documents start active; the storage check below also runs for the loading
			// constructors, so no Document can be built while the path is unset.
			record.bIsActive = true;
			if(Defaults.ContactManagement.DocumentStoragePath.Length == 0)
				throw new EvolutionException("Contact management document path is not configured.");
		}

		/// <summary>
		/// Load a document by its ID
		/// </summary>
		/// <param name="id">The document ID</param>
		public Document(int id) : this()
		{
			record.Get(id);
		}
		/// <summary>
		/// Load a document by its description
		/// </summary>
		/// <param name="description">The document description</param>
		public Document(string description) : this()
		{
			record.Get(Document.FindByDescription(description));
		}

		/// <summary>
		/// Assigns a name only when none exists, so a document that already has a stored file keeps
		/// its name across saves.
		/// </summary>
		internal void GenerateStorageName()
		{
			if(this.PhysicalName.Length == 0)
				this.PhysicalName = GetUniqueName(20);
		}
		internal void ResetStorageName()
		{
			this.PhysicalName = string.Empty;
		}

		/// <summary>
		/// Builds a string of random capital letters: r.Next(26) gives 0 to 25, which added to the
		/// code of 'A' gives 'A' through 'Z', and the ASCII bytes are converted to UTF-16 before
		/// being decoded into the string.
		/// </summary>
		internal static string GetUniqueName(int length)
		{
			byte[] bytes = new byte[length];
			Random r = new Random();
			for(int c=0;c<length;c++)
				bytes[c] = Convert.ToByte(Convert.ToInt16('A') + r.Next(Convert.ToInt16('Z')-Convert.ToInt16('A')+1));
			bytes = System.Text.Encoding.Convert(System.Text.Encoding.ASCII, System.Text.Encoding.Unicode, bytes);
			char[] chars = System.Text.Encoding.Unicode.GetChars(bytes);
			return new string(chars);
		}
		/// <summary>
		/// Returns the unique document ID for the document which meets the specified criteria. 
		/// </summary>
		/// <param name="criteria">The criteria that specifies the desired document</param>
		/// <returns>Returns the unique document ID of the document.  Returns -1 if no document could be found.</returns>
		public static int Find(string criteria)
		{
			return DBDocStore.GetID(criteria);
		}
		/// <summary>
		/// Returns the unique document ID for the document which has the given description
		/// </summary>
		/// <param name="description">The description</param>
		/// <returns>Returns the unique is of the document, or -1 if no document could be found</returns>
		public static int FindByDescription(string description)
		{
			// Escapes the description into the cDocDescription filter so quotes in it cannot break
			// the query; the result is -1 when no row matches.
			return Document.Find(Utils.SqlEscape("cDocDescription = '{0}'", description));
		}

		/// <summary>
		/// Gets or sets the individual document category group ID
		/// </summary>
		public int CategoryID
		{
			get { return record.iDocCatID; }
			set 
			{
				category = null;
				record.iDocCatID = value; 
			}
		}

		/// <summary>
		/// Gets or sets the individual document category group
		/// </summary>
		public DocumentCategory Category
		{
			get 
			{
				// Loads lazily and only for a nonzero ID; with ID 0 and no category assigned, this
				// returns null.
				if(category == null)
					if(record.iDocCatID != 0)
						category = new DocumentCategory(record.iDocCatID);
				return category; 
			}
			set 
			{ 
				category = value;
				if(value == null)
					record.iDocCatID = 0;
				else
				{
					// An unsaved category has no ID to store, so it is rejected before its ID is
					// copied to the record.
					RecordBase.RejectUnsaved(category);
					record.iDocCatID = value.ID;
				}
			}
		}

		internal Stream DocumentStream
		{
			get 
			{
				return null;
			}
		}

		/// <summary>
		/// Gets or sets if the document is currently active.
		/// </summary>
		public bool IsActive
		{
			get { return record.bIsActive; }
			set { record.bIsActive = value; }
		}

		/// <summary>
		/// Gets or sets the document name.
		/// </summary>
		public string Name
		{
			get { return record.cDocName; }
			set { record.cDocName = value; }
		}

		/// <summary>
		/// Gets or sets the documment description
		/// </summary>
		public string Description
		{
			get { return record.cDocDescription; }
			set { record.cDocDescription = value; }
		}

		/// <summary>
		/// Gets the document physical link name, if any
		/// </summary>
		public string PhysicalName
		{
			get { return record.cDocStoreName; }
			internal set { record.cDocStoreName = value; }
		}

		/// <summary>
		/// Gets or sets the icon that represents the file type
		/// </summary>
		public System.Drawing.Icon Icon
		{
			get 
			{
				// Rebuilds an Icon from the stored bytes on every read, so each call returns a new
				// object.
				if(record.nIcon != null)
				{
					System.IO.MemoryStream stream = new System.IO.MemoryStream(record.nIcon);
					System.Drawing.Icon icon = new System.Drawing.Icon(stream);
					return icon;
				}
				else
					return null;
			}
			set
			{
				
				if(value != null)
				{
					// Saves the icon to memory, then rewinds and copies the whole stream into the
					// byte array kept on the record.
					System.IO.MemoryStream stream = new System.IO.MemoryStream();
					value.Save(stream);
					record.nIcon = new byte[stream.Length];
					stream.Seek(0, System.IO.SeekOrigin.Begin);
					stream.Read(record.nIcon, 0, Convert.ToInt32(stream.Length));
				}
				else
					record.nIcon = null;
			}
		}

		/// <summary>
		/// Saves the document.  Please use the Save method (with arguments!) when you have supplied a filename.
		/// </summary>
		protected internal override void OnSave()
		{
			if(Defaults.ContactManagement.DocumentStoragePath.Length == 0)
				throw new EvolutionException("No document storage location has been configured in Contact Managment Defaults.");

			if(this.Description.Length == 0)
				throw new EvolutionException("No document description was supplied.");
			// A document must either keep its existing stored file or be given a file to copy now.
			if(string.IsNullOrEmpty(this.PhysicalName) && string.IsNullOrEmpty(this.copyFileLocation))
				throw new EvolutionException("A document record cannot be saved without being linked to a physical file.  Try calling the Save(string) method.");

			// Another row with the same description blocks the save; a match on this document's
			// own ID lets an existing document be saved again.
			int idNumber = Document.FindByDescription(this.Description);
			if(idNumber != -1 && idNumber != this.ID)
				throw new EvolutionException("A document with description '{0}' already exists.", this.Description);

			// Notes whether this save is generating the name so the failure paths below can clear
			// it again; otherwise a failed save would leave a name with no file behind it, and a
			// later save without a source file would pass the check above.
			bool resetName = string.IsNullOrEmpty(this.PhysicalName);
			this.GenerateStorageName();

			if(!string.IsNullOrEmpty(copyFileLocation))
			{
				if(!File.Exists(copyFileLocation))
				{
					if(resetName)
						ResetStorageName();
					throw new EvolutionException("Document record cannot be saved because the file '{0}' does not exist or cannot be accessed.", copyFileLocation);
				}

				//copy the file
				System.IO.MemoryStream stream = null;
				try
				{
					// Copies to Path, which now uses the generated name; an existing stored file of
					// this document is replaced, while a newly generated name is never overwritten.
					// When no Name was given, the source's file name, such as report.pdf from its
					// full path, is used.
					File.Copy(copyFileLocation, this.Path, !resetName);
					if(string.IsNullOrEmpty(this.Name))
						this.Name = new System.IO.FileInfo(copyFileLocation).Name;
					//get the icon
					if(record.nIcon == null)
					{
						stream = new MemoryStream();
						Resources.GenericFile.Save(stream);
						byte[] bytes = new byte[stream.Length];
						stream.Position = 0;
						stream.Read(bytes, 0, Convert.ToInt32(bytes.Length));
						record.nIcon = bytes;
					}
				}
				catch(Exception x)
				{
					if(resetName)
						ResetStorageName();
					throw x;
				}
				finally
				{
					if(stream != null)
						stream.Close();
				}
			}

			record.dModified = DateTime.Now;

			// ID 0 marks a record that was never stored, so it is inserted; loaded records are
			// updated.
			if(this.ID == 0)
			{
				record.Insert();
			}
			else
			{
				record.Update();
			}
			copyFileLocation = string.Empty;
		}

		/// <summary>
		/// Checks that the file to load exists
		/// </summary>
		/// <param name="location">The file to load</param>
		public void Load(string location)
		{
			// Only checks that the file exists; it does not set the location that Save(string)
			// copies from.
			if(!File.Exists(location))
				throw new EvolutionException("The file '{0}' cannot be found.", location);
		}

		/// <summary>
		/// Gets the document full FQP for the physical store, based on Defaults.ContactManagement.DocumentStoragePath
		/// </summary>
		public string Path
		{
			get 
			{
				// Empty when either part is missing; otherwise a storage path of C:\Store and a
				// twenty-letter name gives C:\Store\ followed by those letters.
				if(string.IsNullOrEmpty(this.PhysicalName) || string.IsNullOrEmpty(Defaults.ContactManagement.DocumentStoragePath))
					return string.Empty;
				return Defaults.ContactManagement.DocumentStoragePath + System.IO.Path.DirectorySeparatorChar + this.PhysicalName;
			}
		}


		private bool IsUnc(string path)
		{
			string root = System.IO.Path.GetPathRoot(path);
			return root.StartsWith(string.Empty.PadLeft(2, System.IO.Path.DirectorySeparatorChar));
		}

		/// <summary>
		/// Delete this document from the database and the physical store
		/// </summary>
		protected internal override void OnDelete()
		{
			throw new NotImplementedException("Deletion of documents is not currently supported.");
		}
		/// <summary>
		/// List the document that meet the specfied criteria
		/// </summary>
		/// <param name="criteria">The criteria to filter ont</param>
		/// <returns>A datatable containing the documents that meet the specified criteria</returns>
		public static DataTable List(string criteria)
		{
			return DBDocStore.List("",  criteria);
		}

		/// <summary>
		/// Gets the document unique ID.
		/// </summary>
		public override int ID
		{
			get { return record.idDocStore;}
		}

		/// <summary>
		/// Gets the document unique ID.
		/// </summary>
		public override long  LongID
		{
			get { return record.idDocStore;}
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
		/// Saves the document, linking it to a file in the process.
		/// </summary>
		/// <param name="path"></param>
		public void Save(string path)
		{
			// OnSave reads this location while saving, and clears it once the save succeeds.
			this.copyFileLocation = path;
			this.Save();
		}

		/// <summary>
		/// Create a link from the document to the specified incident record
		/// </summary>
		/// <param name="record">The incident record to create a link to</param>
		public void _CreateLink(Incident record)
		{
			// Checks the incident's ID directly, then rejects this document if it is unsaved,
			// since both IDs go into the link row.
			if(record.ID == 0)
				throw new EvolutionException("A document cannot be linked to an unsaved incident record.");
			RecordBase.RejectUnsaved(this);

			// Looks for an existing link with source 1 for this pair and inserts one only when
			// none is found, so repeated calls add no duplicates.
			if(DBDocLinks.GetID(
				string.Format("iDocStoreID = {0} and iLinkSource = 1 and iLinkID = {1}",
				this.ID,
				record.ID)) == -1)
			{
				DBDocLinks newRecord = new DBDocLinks();
				newRecord.iDocStoreID = this.ID;
				newRecord.iLinkSource= 1;
				newRecord.iLinkID = record.ID;
				newRecord.Insert();
			}
		}

		/// <summary>
		/// Create a link from the document to the specified opportunity record
		/// </summary>
		/// <param name="record">The opportunity record to create a link to</param>
		public void _CreateLink(Opportunity record)
		{
			RecordBase.RejectUnsaved(record);
			RecordBase.RejectUnsaved(this);

			// Same pattern as the incident link, but in the opportunity link table, which also
			// uses link source 1.
			if(DBOpportunityDocLinks.GetID(
				string.Format("iDocStoreID = {0} and iLinkSource = 1 and iLinkID = {1}",
				this.ID,
				record.ID)) == -1)
			{
				DBOpportunityDocLinks newRecord = new DBOpportunityDocLinks();
				newRecord.iDocStoreID = this.ID;
				newRecord.iLinkSource= 1;
				newRecord.iLinkID = record.ID;
				newRecord.Insert();
			}
		}
	}
}
