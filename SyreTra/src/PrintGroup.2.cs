using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using SyreTra.Internal.Database;
using SyreTra.Internal;
using System.Collections;

namespace SyreTra
{
    /// <summary>
		/// Represents a logical grouping of inventory transaction documents into a print 
        /// job. Only documents within the same branch, start as a print group.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
    public class PrintGroup : BranchedRecordBase 
    {
        DBPrintGrp  record = new DBPrintGrp();
        ArrayList   docIDList = new ArrayList();

        /// <summary>
        /// Initializes a new instance of the PrintGroup class.
        /// </summary>
        /// <param name="description">The print group description</param>
        /// <param name="documentType">Document type: 'Credit Note' | 'Return To Supplier' | 'Sales Order' | 'Purchase Order'</param>
        public PrintGroup(string description, DocumentType documentType)
        {	
            // The description is set before the type check, so an unsupported type throws after
            // the description has already been written.
            Description = description;

            // These numeric codes must stay in step with the switch in DocumentType below, or a
            // saved group cannot be read back.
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

		/// <summary>
		/// Initializes a new instance of the PrintGroup class with a known record ID.
		/// </summary>
		/// <param name="id">The record ID of the print group.</param>
		public PrintGroup(int id)
		{
			record.Get(id);
            docIDList.Clear();
            // GrpList holds one document ID per line, each line ending in CRLF; the empty piece
            // after the last break is skipped.
            foreach (string docID in System.Text.RegularExpressions.Regex.Split(record.GrpList, "\\r\\n"))
            {
                // A non-numeric line makes int.Parse throw.
                if (docID.Length > 0)
                    docIDList.Add(int.Parse(docID));
            }
		}

		/// <summary>
		/// Gets the ID of a print group by searching the database.
		/// </summary>
		/// <param name="criteria">Delimited search criterion of print group.</param>
		/// <returns>ID of the print group in the database.</returns>
		/// <remarks>
		/// <para>Criteria is defined like '<i>column name</i> = '<i>value</i>'. Multiple criteria with
		/// AND or OR clause are supported e.g. 'cDescription = 'Month End' AND iDocType = 1'.</para>
		///	<para>SQL escape sequences are supported.</para>				
		/// </remarks>
		/// <exception cref="SyreTra.EvolutionException">The properties are incompatible.</exception>
		public static int Find(string criteria)
		{
            return DBPrintGrp.GetID(criteria);
		}

		#region RecordBase Members
		/// <summary>
		/// Commit changes to the print group.
		/// </summary>
		/// <exception cref="SyreTra.EvolutionException">Print group could not be saved.</exception>
		protected internal override void OnSave()
		{
            // Fails with a NullReferenceException, not this message, when Description is null.
            if (Description.Length == 0)
                throw new EvolutionException("Print group description cannot be blank.");

            // Rebuilt on every save, so GrpList always matches docIDList. For example, IDs 4 and 9
            // give "4\r\n9\r\n".
            System.Text.StringBuilder newList = new System.Text.StringBuilder();
            foreach (int docID in docIDList)
            {
                newList.Append(docID);
                newList.Append("\r\n");
            }
            record.GrpList = newList.ToString();

			// An AutoIdx of 0 means the group has not been stored yet.
			if (record.AutoIdx == 0)
				record.Insert();
			else
				record.Update();
		}
		#endregion

		/// <summary>
		/// Adds an inventory document to the print group.
		/// </summary>
		/// <param name="document">The document to add to the print group.</param>
		/// <exception cref="SyreTra.EvolutionException">Inventory document could not be added to print group.</exception>
		public void AddDocument(OrderBase document)
		{
            // Every document must have the group's type; reading DocumentType throws if the stored
            // code is unknown.
            if (DocumentType != document.Type)
                throw new EvolutionException("Inventory document type is inconsistent with the print group document type.");

            // Duplicates are not checked, so the same document can be listed more than once.
            docIDList.Add(document.ID);
		}

		/// <summary>
		/// Removes an inventory document from the print group.
		/// </summary>
		/// <param name="document">The inventory document to remove from the print group.</param>
		/// <exception cref="SyreTra.EvolutionException">Inventory document could not be removed from print group.</exception>
		public void RemoveDocument(OrderBase document)
        {
            if (DocumentType != document.Type)
                throw new EvolutionException("Inventory document type is inconsistent with the print group document type.");

            // Only the first matching entry is removed; leaving the loop at once avoids changing
            // the list while it is being enumerated.
            foreach (int docID in docIDList)
            {
                if (docID == document.ID)
                {
                    docIDList.Remove(docID);

                    break;
                }
            }
        }

        #region Public Properties
        /// <summary>
        /// Gets the print group ID. 
        /// </summary>
        public override int ID
        {
            get { return record.AutoIdx; }
        }

        /// <summary>
        /// Gets the print group ID. 
        /// </summary>
        public override long LongID
        {
            get { return record.AutoIdx; }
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
        /// Gets or sets print group description, e.g. 'All Keyboards'.
        /// </summary>
        public string Description
        {
            get { return record.Descrip; }
            set { record.Descrip = value; }
        }

		/// <summary>
		/// Gets the list of document IDs.
		/// </summary>
		public ArrayList DocumentIDs
		{
			// Returns the live list, so callers can change it without the type check in
			// AddDocument.
			get { return docIDList; }
		}

        /// <summary>
        /// Gets the document type of all the documents in the print group.
        /// </summary>
        /// <exception cref="SyreTra.EvolutionException">Print group document type cannot be determined.</exception>
        public DocumentType DocumentType
        {
            get 
            {
                // Reverses the codes set in the constructor, mapping 3, 5, 10 and 6 back to their
                // types.
                switch (record.DocType)
                {
                    case 3: return DocumentType.CreditNote;
                    case 5: return DocumentType.ReturnToSupplier;
                    case 10: return DocumentType.SalesOrder;
                    case 6: return DocumentType.PurchaseOrder;
                    default:
                        throw new EvolutionException("Document type is unsupported in PrintGroup class.");
                }
            }
        }
        #endregion
    }
}
