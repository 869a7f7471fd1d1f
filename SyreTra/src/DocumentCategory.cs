/*
 * Represents a document category identified by its description, which must be non-empty and
 * unique. It can be loaded by id or description, listed with or without a branch filter, and
 * inserted or updated on save; deleting always throws.
 */
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
	public class DocumentCategory : BranchedRecordBase
	{
		private DBDocCat record = new DBDocCat();
		
		public DocumentCategory() { }
		public DocumentCategory(int id)
		{
			record.Get(id);
		}

		public DocumentCategory(string description)
		{
			// Loads by whatever id FindByDescription returns; GetByDescription checks for -1 first
			// and returns null instead.
			record.Get(FindByDescription(description));
		}

		public static int Find(string criteria)
		{
			return DBDocCat.GetID(criteria);
		}

		public static int FindByDescription(string description)
		{
			return Find(Utils.SqlEscape("cDescription = '{0}'", description));
		}

		public static DocumentCategory GetByDescription(string description)
		{
			int id = FindByDescription(description);
			if (id == -1)
				return null;
			else
				return new DocumentCategory(id);
		}

		public string Description
		{
			get { return record.cDescription; }
			set { record.cDescription = value; }
		}

		protected internal override void OnSave()
		{
			// An empty description is rejected before any lookup is made.
			if (Description.Length == 0)
				throw new EvolutionException("No document category description was supplied.");
			int idFound = FindByDescription(Description);
			// A match on this record's own ID is allowed. Saving an unchanged stored category
			// therefore passes, while renaming it to another category's description fails.
			if ((idFound != -1) && (idFound != ID))
				throw new EvolutionException("Document category '{0}' already exists.", Description);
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
			throw new EvolutionException("The method or operation is not supported.");
		}

		public static DataTable List (string criteria)
		{
			return DBDocCat.List(string.Empty, criteria);
		}

		public static DataTable _ListCurrentBranch(string criteria)
		{
			// Adds a condition on _rtblDocCat_iBranchID to the caller's filter.
			return List(CombineBranchFilter(criteria, "_rtblDocCat_iBranchID"));
		}

		public override int ID { get { return record.idDocCat; } }
		public override long LongID { get { return record.idDocCat; } }

		// Abstract properties
		internal override int getBranchID()
		{
			return record.BranchID;
		}
		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}
	}
}
