using System;
using System.Collections;
using System.Data;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;

using SyreTra.Internal;
using SyreTra.Internal.Database;
using System.ComponentModel;

namespace SyreTra
{
	/// <summary>
	/// A collection of the retail tenders of a retail docket.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
    public class RetailTenderCollection : CollectionBase, System.ICloneable
    {
        public enum RetailTenderChangeAction
        {
            Added,
            Deleted
        }

        /// <summary>
        /// Provides data for the <see cref="CollectionChanged"/> event.
        /// </summary>
        public class RetailTenderCollectionChangedEventArgs : EventArgs
        {
            /// <summary>
            /// The affected retail tender.
            /// </summary>
            public RetailTender TenderRecord;

            /// <summary>
            /// The <see cref="RetailTenderChangeAction"/> performed on the affected item.
            /// </summary>
            public RetailTenderChangeAction Action;

            public RetailTenderCollectionChangedEventArgs(RetailTender tenderRecord, RetailTenderChangeAction action)
            {
                TenderRecord = tenderRecord;
                Action = action;
            }
        }

        public delegate void RetailTenderChangedEventHandler(object sender, RetailTenderCollectionChangedEventArgs e);

        /// <summary>
        /// Raised when the retail tender collection is edited.
        /// </summary>
        public event RetailTenderChangedEventHandler CollectionChanged;

        public void OnCollectionChanged(RetailTenderCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null) CollectionChanged(this, e);
        }

        private RetailDocketBase owner;
        private ArrayList deletedItems = new ArrayList();

        /// <summary>
        /// Creates a collection without an owner.
        /// </summary>
        internal RetailTenderCollection()
        {}

        internal RetailTenderCollection(RetailDocketBase parentDocument)
        {
            this.owner = parentDocument;

            // Tenders are loaded only for a saved docket.
            if (this.owner.ID != 0)
                loadTenderType();
        }

        internal void updateOwner(RetailDocketBase newOwner)
        {
            this.owner = newOwner;

            foreach (RetailTender i in this.InnerList) 
            {
                i.Document = newOwner;
            }
        }

        /// <summary>
        /// This method will create items to reflect the current status 
        /// of the database.
        /// </summary>
        private void loadTenderType()
        {
            try
            {
                this.InnerList.Clear();

                // Tenders are found through the POS transaction table by the docket's ID and
                // ordered by tender ID.
                DataRow[] rows = DBRetailPOSTender.List("inner join [_retPOSTransaction] pay on core.iPOSTransactionID = pay.idPOSTransaction",
                    string.Format("iInvNumID = {0}", owner.ID),
                    "core.idPOSTender").Select(string.Empty, "idPOSTender");

                foreach (DataRow row in rows)
                {
                    RetailTender record = new RetailTender((long)row["idPOSTender"]);

                    // IsLoading is set on the tender, yet Add checks the owner's IsLoading to
                    // allow saved records.
                    record.IsLoading = true;
                    this.Add(record);
                    record.IsLoading = false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        internal RetailTender getByID(long id)
        {
            foreach (RetailTender record in this)
            {
                if (record.ID == id)
                    return record;
            }
            return null;
        }

		/// <summary>
		/// Gets / sets the retail tender record at the specified position.
		/// </summary>
		public RetailTender this[int index]
		{
			get 
			{
				return (RetailTender) this.InnerList[index];
			}
			set
			{
                RecordBase.RejectNull(value, "Null tender reference passed to retail tender collection indexer.");
                if ((this.owner.State == DocumentState.Archived) & !this.owner.IsLoading)
                    throw new InvalidOperationException("Detail records cannot be added to an archived retail docket.");
                RetailTender old = (RetailTender) this.InnerList[index];
                if (old.ID > 0)
                    this.deletedItems.Add(old);
                old.Document = null;
                value.Document = this.owner;
                this.InnerList[index] = value;
                reIndex();
			}
		} // this[]

		/// <summary>
		/// Gets the retail tender record of a retail transaction at the specified position.
		/// </summary>
		public RetailTender this[RetailTransaction tran, int index]
		{
			get 
			{
				int count = 0;

				foreach (RetailTender record in this)
				{
					if (record.POSTransactionID != 0 && record.POSTransactionID == tran.ID)
					{
						if (count == index)
							return record;
						else
							count++;
					}
				}

				return null;
			}
		} // this[]

		/// <summary>
		/// Add (append) a retail tender to the collection.
		/// </summary>
		/// <param name="tenderRecord">A reference to the retail tender object.</param>
		public void Add(RetailTender tenderRecord)
		{
			// Rules: null is rejected, a saved record is accepted only while the owner is loading,
			// a tender already linked to a docket is refused, and archived dockets take no new
			// tenders unless loading.
			RecordBase.RejectNull(tenderRecord, "Null tender reference passed to retail tender collection Add method.");

			// If we've got a record ID and the document is not being loaded it follows
			// that the record is part of the collection already.  This allows us to
			// determine the difference between editing records in the collection and
			// new additions to the collection.
			//
			if (tenderRecord.ID != 0 && !this.owner.IsLoading
				&& InnerList.Contains(tenderRecord))
				throw new InvalidOperationException("The retail tender record is already part of the collection.");

			//	Make sure that the record doesn't belong to another docket.
			if (tenderRecord.Document != null)
				throw new InvalidOperationException("The retail tender record already belongs to another retail docket.");

			//	Make sure that we are viewing an unsaved record.  This is because the owner's Add
			//	operations only call the unsaved methods.
			if (tenderRecord.ID != 0 & !this.owner.IsLoading)
				throw new InvalidOperationException("Only unsaved retail tender records can be added to a retail docket.");

			//	The item collection will only be changed if the document isn't archived.
			if ((this.owner.State == DocumentState.Archived) & !this.owner.IsLoading)
				throw new InvalidOperationException("Detail records cannot be added to an archived retail docket.");

            bool cancel = false;
            if (!this.owner.IsLoading)
            {
                CancelEventArgs e = new CancelEventArgs();
                e.Cancel = false;

                cancel = e.Cancel;
            }

            if (cancel)
                return;

			// Setting Document is what marks the tender as owned, so the same tender cannot be
			// added to two dockets.
			tenderRecord.Document = this.owner;

			this.InnerList.Add(tenderRecord);

            OnCollectionChanged(new RetailTenderCollectionChangedEventArgs(tenderRecord, RetailTenderChangeAction.Added));
		} // Add()

		/// <summary>
		/// Create a new retail tender.
		/// </summary>
		/// <remarks>
		/// Since a tender is always an invoice transaction, with the exception of debit card refunds, no extra parameters
		/// are needed.
		/// </remarks>
		/// <param name="tenderTypeCode">Tender type code to use in creating RetailTender.TenderType</param>
		/// <param name="amount">Amount to tender.</param>
		public RetailTender Add(string tenderTypeCode, double amount)
		{
            return Add(new TenderType(tenderTypeCode), amount);
		}

		/// <summary>
		/// Create a new retail tender.
		/// </summary>
		/// <remarks>
		/// Since a tender is always an invoice transaction, with the exception of debit card refunds, no extra parameters
		/// are needed.
		/// </remarks>
		/// <param name="tender">Tender type of the new RetailTender.</param>
		/// <param name="amount">Amount to tender.</param>
		public RetailTender Add(TenderType tender, double amount)
		{
			// The tender is built before the null check, so a null type fails there with this
			// message only if the constructor allows null.
			RetailTender record = new RetailTender(tender, amount);

			RecordBase.RejectNull(tender, "Null tender type reference passed to retail tender collection's Add method.");

			//	Add a new item object loaded with data
			//
			this.Add(record);

			return record;
		} // Add()

		/// <summary>
		/// Create a new retail tender.
		/// </summary>
		/// <remarks>
		/// Since a tender is always an invoice transaction, with the exception of debit card refunds, no extra parameters
		/// are needed.
		/// </remarks>
		/// <param name="tender">Tender type of the new RetailTender.</param>
		/// <param name="narrative">Additional narrative to be associated with this tender.</param>
		/// <param name="amount">Amount to tender.</param>
		public RetailTender Add(TenderType tender, string narrative, double amount)
		{
			RetailTender record = new RetailTender(tender, narrative, amount);

			RecordBase.RejectNull(tender, "Null tender type reference passed to retail tender collection's Add method.");

			//	Add a new item object loaded with data
			//
			this.Add(record);

			return record;
		} // Add()

		/// <summary>
		/// Create a new retail tender.
		/// </summary>
		/// <remarks>
		/// Since a tender is always an invoice transaction, with the exception of debit card refunds, no extra parameters
		/// are needed.
		/// </remarks>
		/// <param name="tender">Tender type of the new RetailTender.</param>
		/// <param name="narrative">Additional narrative to be associated with this tender.</param>
		/// <param name="amount">Amount to tender.</param>
		public RetailTender Add(TenderType tender, string cardNumber, string cardHolderName, DateTime expiryDate, string narrative, double amount)
		{
			RetailTender record = new RetailTender(tender, cardNumber, cardHolderName, expiryDate, narrative, amount);

			RecordBase.RejectNull(tender, "Null tender type reference passed to retail tender collection's Add method.");

			//	Add a new item object loaded with data
			//
			this.Add(record);

			return record;
		} // Add()

		public double TotalAmount
		{
			get
			{
				double total = 0;
				foreach (RetailTender t in this) 
				{
					// Sums stored amounts, so refund tenders loaded with negative amounts reduce
					// the total.
					total += t.Amount;
				}
				return total;
			}
		}

		/// <summary>
		/// Remove an item from the document item collection.
		/// </summary>
		/// <param name="tenderRecord">A reference to the item object.</param>
		public void Remove(RetailTender tenderRecord)
		{
			RecordBase.RejectNull(tenderRecord, "Null retail tender record reference passed to retail tender collection Remove method.");

			if (!this.InnerList.Contains(tenderRecord))
				return;

			//	Remove the related record
			this.InnerList.Remove(tenderRecord);
			tenderRecord.Document = null;
			this.reIndex();

			//	If we've got a record ID or are already aware of the record it
			//	follows that the deleted record is part of the collection already.
			//	This allows us to determine the difference between editing records
			//	in the collection and new additions to the collection.
			//
			if (tenderRecord.ID > 0)
				this.deletedItems.Add(tenderRecord);

            OnCollectionChanged(new RetailTenderCollectionChangedEventArgs(tenderRecord,  RetailTenderChangeAction.Deleted));
		} // Remove()

		protected override void OnClear()
		{
			// Remove all records
			while(this.InnerList.Count > 0)
			{
				// Goes through Remove so each saved tender is tracked and each removal raises
				// CollectionChanged.
				this.RemoveAt(0);
			}
		} // OnClear()

        private void reIndex()
        {
            int i = 1;
            foreach (RetailTender record in InnerList)
            {
                i++;
            }
        } // reIndex()

		/// <summary>
		/// Remove an item from the document item collection.
		/// </summary>
		/// <param name="index">Index of the collection item</param>
		public void RemoveAt(int index)
		{
			this.Remove(this[index]);
		} // RemoveAt()

		internal void Detach()
		{
			foreach (RetailTender i in this.InnerList)
			{
				i.Detach();
			}
		} // Detach()

		/// <summary>
		/// Each tender posts in its own transaction scope unless the caller already holds one; a
		/// failure stops later tenders.
		/// </summary>
		public void Process(long retTranID)
		{
			foreach (RetailTender r in this.InnerList)
			{
				r.Post(retTranID);
			}
		}

		#region ICloneable Members

		public object Clone()
		{
			// The clone has no owner, so adding to it fails until updateOwner is called.
			RetailTenderCollection c = new RetailTenderCollection();
			foreach (RetailTender record in this)
				c.InnerList.Add(record.Clone());
			return c;
		}

		#endregion
	}
}
