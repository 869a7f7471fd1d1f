/*
 * Holds the detail lines of one batch, loads the stored lines when the owning batch already has an
 * ID, and checks every new line before it joins. Add lets the owner veto a line through
 * BeforeAddDetail, attaches the owner, validates the line and then raises CollectionChanged.
 * Remove queues saved lines in deletedItems, and Save writes the kept lines before it calls
 * DeleteFinal on the queued ones. While the owner's IsLoading flag is set, the ownership checks
 * and the veto are skipped so that rows can be read back from the database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class BatchDetailCollection : CollectionBase
  {
    public delegate void BatchDetailChangedEventHandler(object sender, BatchDetailCollectionChangedEventArgs e);
    /// <summary>
    /// Raised after each Add and Remove, carrying the line concerned and an Added or Deleted
    /// action.
    /// </summary>
    public event BatchDetailChangedEventHandler CollectionChanged;

    /// <summary>
    /// Only used by processors.
    /// </summary>
    /// <param name="e"></param>
    public void OnCollectionChanged(BatchDetailCollectionChangedEventArgs e)
    {
      if (CollectionChanged != null)
      {
        CollectionChanged(this, e);
      }
    }

    /// <summary>
    /// Null for collections made by the parameterless constructor, as in Clone; Add dereferences
    /// it, so such a collection needs updateOwner before Add can be used.
    /// </summary>
    private BatchBase owner;
    /// <summary>
    /// Saved lines taken out by Remove, held until Save deletes them from the database.
    /// </summary>
    private ArrayList deletedItems = new ArrayList();

    internal BatchDetailCollection()
    {
      //default constructor
    }

    internal BatchDetailCollection(BatchBase parentBatch)
    {
      owner = parentBatch;

      //load existing detail lines, if applicable
      if(owner.ID != 0)
      {
        // An ID of 0 means the batch has never been saved, so there are no stored lines to read.
        loadBatchDetail();
      }
    }

    public BatchDetail this[int index]
    {
      get { return (BatchDetail)InnerList[index]; }
      set { InnerList[index] = value; }
    }


    private void loadBatchDetail()
    {
      try
      {
        InnerList.Clear();

        //using ordering to ensure that things are re-added in the same order
        DataTable dt = DBARAPBatchLines.List(String.Empty, String.Format("{0} = {1}", "iBatchID", owner.ID), "idARAPBatchLines");

        // Each row supplies only the line ID, which goes with the owner to the BatchDetail
        // constructor; lines still pass through Add, so they are validated and announced like new
        // ones.
        foreach (DataRow r in dt.Rows)
        {
          BatchDetail tempDetail = new BatchDetail((int)r["idARAPBatchLines"], owner);
          tempDetail.IsLoading = true;
          this.Add(tempDetail);
          tempDetail.IsLoading = false;
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
      }
    }

    /// <summary>
    /// Updates the owner reference of all items currently stored in this collection.
    /// Required because collections must be initialized with an owner, and owners must be
    /// initialized with a collection, which causes a "Catch-22" where items added in the constructor
    /// never get assigned to an owner.
    /// The constructor has to be initialized with a collection (can't pass the owner to the constructor, of course)
    /// and to ensure that items added to the initial collection have an owner, this method is called after
    /// the owner is known.
    /// </summary>
    /// <param name="newOwner"></param>
    internal void updateOwner(BatchBase newOwner)
    {
      owner = newOwner;
      foreach (BatchDetail d in this)
      {
        d.SetOwner(newOwner);
      }
    }

    /// <summary>
    /// Add a BatchDetail record to the collection.
    /// </summary>
    /// <param name="detailRecord">The record to be added.</param>
    /// <exception cref="System.InvalidOperationException"/>
    public void Add(BatchDetail detailRecord)
    {
      RecordBase.RejectNull(detailRecord, "Null detail reference passed to batch detail collection Add method.");

      // ArrayList.Contains compares with Equals, so a line equal to one already held is refused.
      if (InnerList.Contains(detailRecord)) throw new InvalidOperationException("The detail record is already part of the collection.");
      // Both checks are skipped while the owner is loading, because lines built in loadBatchDetail
      // are constructed with the owner and a stored ID.
      if (detailRecord.ReturnOwner() != null && !owner.IsLoading) throw new InvalidOperationException("The detail record already belongs to another batch.");
      if (detailRecord.LongID != 0 && !owner.IsLoading) throw new InvalidOperationException("Only unsaved detail records can be added to a batch.");

      // notify the batch object that a detail is about to be added, only if we're not in the process of loading a record from the database.
      if (!owner.IsLoading)
      {
        // If the batch sets Cancel, Add returns quietly: the line is neither owned nor added, and
        // no exception is raised.
        CancelEventArgs cancelEventArg = new CancelEventArgs();
        owner.BeforeAddDetail(detailRecord, cancelEventArg);
        
        // if the batch object cancels the event, end processing.
        if (cancelEventArg.Cancel) return;
      }

      // if the batch object allows the event to proceed, attach the record and add it to the collection.
      detailRecord.SetOwner(owner);

      // The owner is attached before Validate because Validate reads ReturnOwner to apply the
      // batch's AllowGLContraSplit rule.
      Validate(detailRecord);

      InnerList.Add(detailRecord);
      OnCollectionChanged(new BatchDetailCollectionChangedEventArgs(detailRecord, BatchDetailChangeAction.Added));

      // iterate through the contra split collection of the detail record - if any of the items in that collection don't have an owner,
      // give it one.
      foreach (BatchContraSplit c in detailRecord.ContraSplit)
        if ((!c.ValidOwner(typeof(BatchBase)) || !c.ValidOwner(typeof(BatchDetail))))
          c.SetOwner(detailRecord);

      detailRecord.CascadeProject();
      detailRecord.CascadeTaxGLAccount();
    }

    public void Remove(BatchDetail detailRecord)
    {
      RecordBase.RejectNull(detailRecord, "Null detail record reference passed to journal batch detail collection Remove method.");

      // ArrayList.Remove ignores a line that is not in the list, but the queueing and the event
      // below still run for it.
      InnerList.Remove(detailRecord);

      // Only lines with a stored ID need a database delete; unsaved lines are simply dropped.
      if (detailRecord.ID > 0) deletedItems.Add(detailRecord);

      OnCollectionChanged(new BatchDetailCollectionChangedEventArgs(detailRecord, BatchDetailChangeAction.Deleted));
    }

    public void RemoveAt(int index)
    {
      // An index outside the list throws ArgumentOutOfRangeException from the indexer before
      // anything is removed.
      Remove(this[index]);
    }

    /// <summary>
    /// Persist the collection of batch detail records and deleted records to the database.
    /// </summary>
    internal void Save()
    {
      // save items that are in the list
      foreach(BatchDetail d in this)
      {
        d.Save();
      }

      // remove any deleted items
      foreach(BatchDetail d in deletedItems)
      {
        // Deletes run after the saves, and the queue is cleared afterwards so a later Save does
        // not delete the same lines again.
        d.DeleteFinal();
      }

      // clear the deleted items collection
      deletedItems.Clear();
    }

    /// <summary>
    /// Processes all details in the collection, including storing of posting output.
    /// </summary>
    internal void Process()
    {
      foreach (BatchDetail d in this) d.Process();
    }

    /// <summary>
    /// Deletes all details and contra splits from the database.
    /// </summary>
    internal void Delete()
    {
      foreach (BatchDetail d in this)
      {
        // The contra splits of each line are deleted before the line itself.
        d.ContraSplit.Delete();
        d.Delete();
      }
      InnerList.Clear();
      // Lines queued by Remove are dropped here without DeleteFinal being called on them.
      deletedItems.Clear();
    }

    /// <summary>
    /// Throws on the first rule that fails, in this order: missing account, missing transaction
    /// code, no amount, a contra split the batch does not allow, a missing tax type, and a split
    /// total that differs from the exclusive amount. The AllowGLContraSplit rule is applied only
    /// when the line has an owner.
    /// </summary>
    private static void Validate(BatchDetail detailRecord)
    {
      //null account not allowed
      RecordBase.RejectNull(detailRecord.Account, "No Account specified on detail record.");
      RecordBase.RejectNull(detailRecord.TransactionCode, "No transaction code specified on detail record.");

      // amount exclusive missing and amount inclusive missing
      if (Utils.IsNullOrValue(detailRecord.AmountExclusive, 0) && Utils.IsNullOrValue(detailRecord.AmountInclusive, 0)) throw new EvolutionException("No amount specified on detail record.");
      BatchBase b = detailRecord.ReturnOwner();

      if (b != null)
      {
        if (!b.AllowGLContraSplit && detailRecord.ContraSplit.Count > 0) throw new EvolutionException(String.Format("Adding a GL contra split to this batch is not permitted. Batch properties : AllowGLContraSplit = '{0}'.", b.AllowGLContraSplit));
      }
      // A taxable transaction code needs a tax type unless IsTaxOnContraSplit is set.
      if (!detailRecord.IsTaxOnContraSplit && detailRecord.TransactionCode.Taxable && detailRecord.TaxType == null) throw new EvolutionException("No tax type has been specified. Transaction Code: '{0}' ; Amount: {1}", detailRecord.TransactionCode.Code, detailRecord.AmountExclusive);

      //get difference two amounts, round before because rounding error might occur when dealing with percentages
      double BatchTotal = Utils.CurrencyRound(detailRecord.AmountExclusive);
      double SplitTotal = Utils.CurrencyRound(detailRecord.ContraSplit.TotalAmountExclusive);

      // A split total of 0, as when there are no splits, skips the check. Example: an exclusive
      // amount of 100 with splits of 60 and 30 gives a difference of 10 and throws; splits of 60
      // and 40 give 0 and pass.
      double Difference = SplitTotal != 0.0d ? BatchTotal - SplitTotal : 0.0d;

      //if the difference if 0, there isn't an issue, otherwise throw an error
      if (Difference != 0)
      {
        string Message = String.Format("Contra split total does not match transaction exclusive amount.{0}Transaction: {1}; Split Total: {2}; Difference: {3}", Environment.NewLine, BatchTotal, SplitTotal, Difference);
        throw new EvolutionException(Message);
      }
    }

    /// <summary>
    /// Payload of CollectionChanged: the affected line and whether it was added or removed.
    /// </summary>
    public class BatchDetailCollectionChangedEventArgs : EventArgs
    {
      public BatchDetail DetailRecord;
      public BatchDetailChangeAction Action;
      public BatchDetailCollectionChangedEventArgs(BatchDetail detailRecord, BatchDetailChangeAction action)
      {
        DetailRecord = detailRecord;
        Action = action;
      }
    }

    public enum BatchDetailChangeAction
    {
      Added,
      Deleted
    };

    /// <summary>
    /// Returns a clone all BatchDetail records stored in the collection.  The copies of the BatchDetails are
    /// not linked in a collection.  To add them to a BatchDetailCollection, it will be necessary to call Add for
    /// each cloned BatchDetail.
    /// </summary>
    public object Clone()
    {
      // The copies go straight into InnerList and bypass Add, so no owner is needed and no
      // validation runs; the new collection's owner stays null.
      BatchDetailCollection bdc = new BatchDetailCollection();
      foreach (BatchDetail bd in this)
      {
        bdc.InnerList.Add(bd.Clone());
      }
      return bdc;
    }
  }
}
