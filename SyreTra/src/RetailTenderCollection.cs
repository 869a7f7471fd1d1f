/*
 * Holds the tenders of one retail docket. When built for a saved docket, it loads that docket's
 * tender rows. Add and Remove keep each tender's Document pointing at the owner, track removed
 * saved tenders in deletedItems and raise CollectionChanged. Process posts every tender against a
 * POS transaction in list order. Clone and Detach prepare a copy whose tenders are inserted as new
 * rows on the next save.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;

namespace SyreTra
{
  /// <summary>
  /// Public methods of the SalesOrder tender collection class.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class RetailTenderCollection : System.Collections.CollectionBase, System.ICloneable
	{
    #region events
    /// <summary>
    /// Enumeration of detail record collection events that can take place.
    /// </summary>
    public enum RetailTenderChangeAction
		{
			/// <summary>
			/// Added is raised after a tender enters the list, and Deleted after one leaves it.
			/// </summary>
			Added,
			Deleted
		};

    /// <summary>
    /// Event handler for collection change events.
    /// </summary>
    public delegate void RetailTenderChangedEventHandler(object sender, RetailTenderCollectionChangedEventArgs e);

    /// <summary>
    /// Event occurring after the detail collection has changed.
    /// </summary>
    public event RetailTenderChangedEventHandler CollectionChanged;

    /// <summary>
    /// Event arguments for the collection events.
    /// </summary>
    public class RetailTenderCollectionChangedEventArgs : EventArgs
		{
			public RetailTender TenderRecord; 
			public RetailTenderChangeAction Action; 
			public RetailTenderCollectionChangedEventArgs(RetailTender tenderRecord, RetailTenderChangeAction action)
			{
				TenderRecord = tenderRecord;
        Action = action;
			}
		}

    /// <summary>
    /// Raise the change collection change event.
    /// </summary>
    /// <param name="e">A detail record changed event argument.</param>
    public void OnCollectionChanged(RetailTenderCollectionChangedEventArgs e)
    {
      // With no subscribers, nothing happens.
      if (CollectionChanged != null)
      {
        CollectionChanged(this, e);
      }
    }
    #endregion

    private RetailDocketBase owner;
    /// <summary>
    /// Saved tenders (ID above 0) removed from the list; unsaved ones are not kept because they
    /// have no row.
    /// </summary>
    private ArrayList deletedItems = new ArrayList();

    /// <summary>
    /// Leaves owner unset; Clone uses it to build a copy.
    /// </summary>
    internal RetailTenderCollection() {}

    internal RetailTenderCollection(RetailDocketBase parentDocument)
		{
      owner = parentDocument;
      // A new, unsaved docket (ID 0) starts with an empty list instead of querying the database.
      if (owner.ID != 0)
      {
          loadTenderType();
      }

    }

		internal void updateOwner(RetailDocketBase newOwner)
		{
			owner = newOwner;
			// Moves every tender to the new owner, so their Document matches the collection after
			// the docket is replaced.
			foreach(RetailTender line in InnerList)
			{
				line.Document = newOwner;
			}
		}

    private void loadTenderType()
    {
      try
      {
        InnerList.Clear();

        // Tender rows are found through their POS transaction, whose iInvNumID must equal the
        // docket ID. They are taken in idPOSTender order, so the list keeps the order they were
        // saved in.
        System.Data.DataTable tbl = DBRetailPOSTender.List("inner join [_retPOSTransaction] pay on core.iPOSTransactionID = pay.idPOSTransaction", String.Format("iInvNumID = {0}", owner.ID), "core.idPOSTender");
        foreach (System.Data.DataRow row in tbl.Select(string.Empty, "idPOSTender"))
        {
          RetailTender tenderRecord = new RetailTender((long)row["idPOSTender"]);

          tenderRecord.IsLoading = true;
          // These tenders already have an ID, so Add accepts them only while owner.IsLoading is
          // true.
          Add(tenderRecord);
          tenderRecord.IsLoading = false;
        }
      }
      catch (Exception e)
      {
        throw e;
      }
      finally
      {
      }
    }

    internal RetailTender getByID(long id)
    {
      // A linear search that returns the first tender with that ID, or null. Unsaved tenders all
      // have ID 0, so looking up 0 returns the first unsaved one.
      foreach (RetailTender tenderRecord in this)
        if (tenderRecord.ID == id)
          return tenderRecord;

      return null;
    }

    #region public members
    /// <summary>
    /// Read-write. Get/Set a retail tender record.
    /// </summary>
    public RetailTender this[int index]
		{
			get 
			{ 
				return (RetailTender)InnerList[index];
			}
			set 
			{ 
				// Replacing a slot applies Add's null and archive rules, queues a saved old tender
				// for deletion and moves ownership to the new tender; no event is raised.
				RecordBase.RejectNull(value, "Null tender reference passed to retail tender collection indexer.");
				if (owner.State == DocumentState.Archived && !owner.IsLoading)
					throw new InvalidOperationException("Detail records cannot be added to an archived retail docket.");
				RetailTender old = (RetailTender)InnerList[index];
				if (old.ID > 0)
					deletedItems.Add(old);
				old.Document = null;
				value.Document = owner;
				InnerList[index] = (RetailTender)value;
        reIndex();
      }
    }

    /// <summary>
    /// index counts only tenders whose POSTransactionID equals tran.ID and skips unassigned ones
    /// with 0. With POSTransactionIDs 5, 0, 7, 5 and tran.ID 5, index 0 returns the first tender,
    /// index 1 returns the fourth, and index 2 returns null.
    /// </summary>
    public RetailTender this[RetailTransaction tran, int index] {
        get { 
            var ind=0;
            foreach (RetailTender item in this) {
                if (item.POSTransactionID == 0) continue;
                if (item.POSTransactionID != tran.ID) continue;
                if (ind==index) return item;
                ind++;
            }
            return null;
        }
    }

    /// <summary>
    /// Add a retail tender record to the collection. 
    /// </summary>
    /// <param name="saleRecord">A detail record reference. Cannot be null and must have a valid idenifier.</param>
    public void Add(RetailTender tenderRecord)
		{
			RecordBase.RejectNull(tenderRecord, "Null tender reference passed to retail tender collection Add method.");
      if (tenderRecord.ID != 0 && !owner.IsLoading)
          if (InnerList.Contains(tenderRecord))
              throw new InvalidOperationException("The retail tender record is already part of the collection.");
			
			// A tender attached to any docket, even this one, is refused; the saved-record and
			// archived-docket checks below are waived while the owner is loading.
			if (tenderRecord.Document != null)
				throw new InvalidOperationException("The retail tender record already belongs to another retail docket.");

			if (tenderRecord.ID != 0 && !owner.IsLoading)
				throw new InvalidOperationException("Only unsaved retail tender records can be added to a retail docket.");

			if (owner.State == DocumentState.Archived && !owner.IsLoading)
				throw new InvalidOperationException("Detail records cannot be added to an archived retail docket.");

			if (!owner.IsLoading)
			{
				CancelEventArgs e = new CancelEventArgs();
				if (e.Cancel)
					return;
			}
			
			// Document is set before the record is listed and before the event fires, so listeners
			// see a fully attached tender.
			tenderRecord.Document = owner;
			InnerList.Add(tenderRecord);

			// Notify external listeners through the 'CollectionChanged' event.
			OnCollectionChanged(new RetailTenderCollectionChangedEventArgs(tenderRecord, RetailTenderChangeAction.Added));
		}

    /// <summary>
    /// Add a retail tender record to the collection. If a retail tender record with the same  will amend the exitsting retail tender record instead.
    /// </summary>
    /// <param name="tenderType">A retail tender type code.</param>
    /// <param name="amount">The tender amount.</param>
    public RetailTender Add(string tenderTypeCode, double amount)
		{
			// The tender type is looked up from its code through TenderType's constructor.
			return Add(new TenderType(tenderTypeCode), amount);
		}

    /// <summary>
    /// Add a retail tender record to the collection. If a retail tender record with the same  will amend the exitsting retail tender record instead.
    /// </summary>
    /// <param name="tenderType">A retail tender type record reference. May not be null.</param>
    /// <param name="amount">The tender amount.</param>
    public RetailTender Add(TenderType tender, double amount)
		{
      RetailTender tenderRecord = new RetailTender(tender, amount);
      // A null tender type throws here, before Add runs, so these overloads never add a tender
      // without a type.
      RecordBase.RejectNull(tender, "Null tender type reference passed to retail tender collection's Add method.");
			Add(tenderRecord);
      return tenderRecord;
    }

    /// <summary>
    /// Add a retail tender record to the collection. If a retail tender record with the same  will amend the exitsting retail tender record instead.
    /// </summary>
    /// <param name="tenderType">A retail tender type record reference. May not be null.</param>
    /// <param name="amount">The tender amount.</param>
    /// <param name="narrative">The tender narrative</param>
    public RetailTender Add(TenderType tender, string narrative, double amount)
		{
      RetailTender tenderRecord = new RetailTender(tender, narrative, amount);
      RecordBase.RejectNull(tender, "Null tender type reference passed to retail tender collection's Add method.");;
			Add(tenderRecord);
      return tenderRecord;
    }

    /// <summary>
    /// Add a retail tender record to the collection. If a retail tender record with the same  will amend the exitsting retail tender record instead.
    /// </summary>
    /// <param name="tenderType">A retail tender type record reference. May not be null.</param>
    /// <param name="amount">The tender amount.</param>
    /// <param name="narrative">The tender narrative</param>
    public RetailTender Add(TenderType tender, string cardNumber, string cardHolderName, DateTime expiryDate, string narrative,  double amount)
		{
      RetailTender tenderRecord = new RetailTender(tender, cardNumber, cardHolderName, expiryDate, narrative, amount);
      RecordBase.RejectNull(tender, "Null tender type reference passed to retail tender collection's Add method.");;
			Add(tenderRecord);
      return tenderRecord;
    }

    /// <summary>
    /// Read-only. Return the total tender transaction amount for all the tenders in the collection.
    /// </summary>
    public double TotalAmount
    {
      get 
      { 
        double amount = 0;
        // Sums the stored amounts: an empty collection gives 0, and 100.00 plus 50.50 gives
        // 150.50. Amounts are held unsigned, so the total is positive for a return too; the sign
        // is applied only in the posted POS tender row.
        foreach (RetailTender tenderRecord in this)
        {
          amount += tenderRecord.Amount;
        }
        return amount;
      }
    }

    /// <summary>
    /// Remove a retail tender record from the collection.
    /// </summary>
    /// <param name="saleRecord">A detail record reference.</param>
    public void Remove(RetailTender tenderRecord)
		{
			RecordBase.RejectNull(tenderRecord, "Null retail tender record reference passed to retail tender collection Remove method.");
			// A tender not in this collection is ignored. Saved tenders go to deletedItems, the
			// tender's Document is cleared and a Deleted event is raised.
			if (!InnerList.Contains(tenderRecord))
				return;
			InnerList.Remove(tenderRecord);
			tenderRecord.Document = null;
			reIndex();
			if (tenderRecord.ID > 0)
				deletedItems.Add(tenderRecord);
      OnCollectionChanged(new RetailTenderCollectionChangedEventArgs(tenderRecord, RetailTenderChangeAction.Deleted));
    }
    /// <summary>
    /// Remove all retail tender records from the collection.
    /// </summary>
    protected override void OnClear()
		{
			// CollectionBase.Clear calls OnClear before emptying its list. Removing each tender
			// here routes it through Remove, which records saved ones in deletedItems and raises
			// Deleted for each.
			while (InnerList.Count > 0)
				RemoveAt(0);
    }
    #endregion

    private void reIndex()
		{
			int i = 1;
      foreach (RetailTender line in InnerList)
      {
        i++;
      }
		}

    /// <summary>
    /// Remove a retail tender record from the collection.
    /// </summary>
    /// <param name="index">A detail record index.</param>
    public void RemoveAt(int index)
		{
			// Goes through Remove, so deletion tracking and the event apply.
			Remove(this[index]);
		}

    /// <summary>
    /// Detach the retail tender records in the collection from the database, such that the next save will result in inserts and not updates.
    /// </summary>
	  internal void Detach()
    {
      // Each tender's ID becomes 0, so the next save inserts new rows.
      foreach (RetailTender tenderRecord in InnerList)
      {
        tenderRecord.Detach();
      }
    }

    /// <summary>
    /// Post all the retail tender records in the collection.
    /// </summary>
    public void Process(long retTranID)
    {
      // Every tender is posted against the same POS transaction in list order. Each Post joins the
      // caller's transaction or opens its own, and an exception stops the loop after that tender's
      // rollback.
      foreach (RetailTender tenderRecord in InnerList)
      {
        tenderRecord.Post(retTranID);
      }
    }

    /// <summary>
    /// Create a deep copy of the retail tender record collection and its entries.
    /// </summary>
    public object Clone()
    {
      // The copy has no owner and takes the cloned tenders straight into its list, bypassing Add.
      // No events fire, and each clone still refers to the source's Document.
      RetailTenderCollection clone = new RetailTenderCollection();
      foreach (RetailTender tenderRecord in this)
      {
        clone.InnerList.Add(tenderRecord.Clone());
      }
      return clone;
    }
  }
}
