/*
 * Keeps a named group of document ids of one document type, stored as a single text field with one
 * id per CRLF-terminated line. Loading splits that field into an in-memory list, AddDocument and
 * RemoveDocument change the list after checking the document's type, and OnSave joins the list
 * back into the field before inserting or updating. The document type is mapped to a numeric code
 * in the constructor and back again in the DocumentType getter, and those two switches must stay
 * in step.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using SyreTra.Internal.Database;

namespace SyreTra
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class PrintGroup : BranchedRecordBase
	{
		private DBPrintGrp record = new DBPrintGrp();
		/// <summary>
		/// In-memory id list; the stored GrpList is rebuilt from it only in OnSave, so list changes
		/// are not stored until a save runs.
		/// </summary>
		private ArrayList docIDList = new ArrayList();

		public PrintGroup (string description, DocumentType documentType)
		{
			this.Description = description;
			// Only four document types map to stored codes, for example SalesOrder stores 10 and
			// CreditNote stores 3; any other type throws.
			switch (documentType)
			{
				case DocumentType.CreditNote:
					record.DocType = 3;
					break;
				case DocumentType.ReturnToSupplier:
					record.DocType = 5;
					break;
				case DocumentType.SalesOrder:
					record.DocType = 10;
					break;
				case DocumentType.PurchaseOrder:
					record.DocType = 6;
					break;
				default:
					throw new EvolutionException("Document type is unsupported in PrintGroup class.");
			}
		}
		
		public PrintGroup(int id)
		{
			record.Get(id);
			docIDList.Clear();
			// The trailing separator written by OnSave leaves an empty last piece, so
			// "12\r\n15\r\n" gives 12, 15 and an empty string, which the length check skips. A
			// non-numeric piece makes int.Parse throw.
			foreach (string docID in Regex.Split(record.GrpList, @"\r\n"))
			{
				if (docID.Length == 0)
					continue;
				docIDList.Add(int.Parse(docID));
			}
		}
		
		public static int Find(string criteria)
		{
			return DBPrintGrp.GetID(criteria);
		}

		protected internal override void OnSave()
		{
			if (this.Description.Length == 0)
				throw new EvolutionException("Print group description cannot be blank.");

			StringBuilder sbGroup = new StringBuilder();

			foreach (int id in docIDList)
			{
				sbGroup.Append(id);
				sbGroup.Append("\r\n");
			}
			record.GrpList = sbGroup.ToString();
			
			// An AutoIdx of 0 means the group was never stored, so it is inserted; otherwise the
			// existing row is updated.
			if (record.AutoIdx == 0)
				record.Insert();
			else
				record.Update();
		}

		public void AddDocument(OrderBase document)
		{
			// Every id in the group must share the group's type, but repeats are not checked, so
			// adding the same document twice stores its id twice.
			if (this.DocumentType != document.Type)
				throw new EvolutionException("Inventory document type is inconsistent with the print group document type.");
			docIDList.Add(document.ID);
		}

		public void RemoveDocument(OrderBase document)
		{
			if (this.DocumentType != document.Type)
				throw new EvolutionException("Inventory document type is inconsistent with the print group document type.");
			// Removes only the first matching id. The break is required because changing the
			// ArrayList while foreach enumerates it would make the next iteration throw.
			foreach (int id in docIDList)
			{
				if (id == document.ID)
				{
					docIDList.Remove(id);
					break;
				}
			}
		}

		protected internal override void OnDelete()
		{
			throw new EvolutionException("The method or operation is not supported.");
		}

		public override int ID { get { return record.AutoIdx; } }
		public override long LongID { get { return record.AutoIdx; } }

		// Abstract properties
		internal override int getBranchID()
		{
			return record.BranchID;
		}
		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		// Custom Properties
		public string Description
		{
			get { return record.Descrip; }
			set { record.Descrip = value; }
		}
		/// <summary>
		/// Returns the live list, so callers changing it directly bypass the type check in
		/// AddDocument.
		/// </summary>
		public ArrayList DocumentIDs { get { return docIDList; } }
		public DocumentType DocumentType
		{
			get
			{
				switch (record.DocType)
				{
					case 3:
						return DocumentType.CreditNote;
					case 5:
						return DocumentType.ReturnToSupplier;
					case 10:
						return DocumentType.SalesOrder;
					case 6:
						return DocumentType.PurchaseOrder;
					default:
						throw new EvolutionException("Document type is unsupported in PrintGroup class.");
				}
			}
		}
	}
}
