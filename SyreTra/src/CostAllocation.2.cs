using System;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Runtime.InteropServices;

using Db = SyreTra.Internal.Database;

namespace SyreTra
{

    /// <summary>
    /// A collection of additional costs.
    /// </summary>
    public class CostAllocationCollection : System.Collections.CollectionBase
    {

        private PurchasesDocumentBase owner;

        /// <summary>
        /// Creates an empty additional cost collection instance.
        /// 
        /// Internal only as the client shouldn't have to create this object, but a CostAllocationCollection
        /// can't be instantiated from within its property on the DocumentTransaction class
        /// since the DocDistClass has to be available.
        /// </summary>
        internal CostAllocationCollection()
        {
        }

        /// <summary>
        /// Creates a cost allocation collection related to a certain purchases document.
        /// </summary>
        /// <param name="document"></param>
        public CostAllocationCollection(PurchasesDocumentBase document)
        {
            this.owner = document;
            // A document that has not been saved has no stored costs to load.
            if (this.owner.IsSaved) {
                this.loadCosts();
            }
        }

        /// <summary>
        /// Indicates whether the collection can be edited, which will normally be the case when it is not being linked to a document.
        /// </summary>
        public bool ReadOnly { get; internal set; }

        /// <summary>
        /// Load the cost entries from the database.
        /// </summary>
        private void loadCosts()
        {
            // Reloading discards any pending removals along with the in-memory list.
            this.InnerList.Clear();
            this.deletedItems.Clear();
            foreach (var entry in CostAllocation._Select(owner)) {
                this.InnerList.Add(entry);
            }
        }

        /// <summary>
        /// Look up an entry in the collection.
        /// </summary>
        /// <param name="index">Index in the range 0..Count-1</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification="Returns a required hard typed object in both Java and COM.")]
        public CostAllocation this[int index] {
            get { return (CostAllocation)this.InnerList[index]; }
        }

        private System.Collections.Generic.List<CostAllocation> deletedItems = new System.Collections.Generic.List<CostAllocation>();

        internal void Save()
        {
            checkReadOnly();
            foreach (CostAllocation cost in this.InnerList)
            {
                // The owner is re-applied before each save, so entries added before the document
                // got its ID are linked to the final document ID.
                cost.SetOwner(owner);
                cost.Save();
            }
            // Removed entries are deleted only after the remaining entries are saved. The deleted
            // list is not cleared here, so a second Save calls Delete on the same entries again.
            foreach (CostAllocation cost in deletedItems)
            {
                cost.Delete();
            }
        }

        /// <summary>
        /// Throws an exception if ReadOnly is true.
        /// </summary>
        /// <exception cref="EvolutionException"></exception>
        private void checkReadOnly()
        {
            if (this.ReadOnly) throw new EvolutionException("Additional cost collection is read-only and cannot be modified.");
        }

        /// <summary>
        /// Adds an item.
        /// </summary>
        /// <exception cref="EvolutionException"></exception>
        public void Add(CostAllocation costEntry)
        {
            checkReadOnly();
            // Validation runs before the owner is set, so the entry needs a supplier, a reference
            // and a description before it can be added.
            costEntry.Validate();
            add(costEntry);
        }

        /// <summary>
        /// Add a cost entry without supplying a tax type.
        /// 
        /// In case of foreign currency, assumes add in the currency of the account.
        /// </summary>
        /// <param name="supplier"></param>
        /// <param name="amount"></param>
        /// <param name="reference"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public CostAllocation Add(Supplier supplier, double amount, string reference, string description)
        {
            CostAllocation costEntry = new CostAllocation();
            costEntry.Supplier = supplier;
            costEntry.Currency = supplier.Currency;
            costEntry.Amount = amount;
            costEntry.Reference = reference;
            costEntry.Description = description;
            this.Add(costEntry);
            return costEntry;
        }

        /// <summary>
        /// Add a cost entry, supplying a tax type.
        /// 
        /// In case of foreign currency, assumes add in the currency of the account.
        /// </summary>
        /// <param name="supplier"></param>
        /// <param name="amount"></param>
        /// <param name="reference"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public CostAllocation Add(Supplier supplier, double amount, double tax, TaxRate taxRate, string reference, string description)
        {
            // The tax is applied after the entry has been validated and added, because the first
            // Add overload already performs those steps.
            CostAllocation costEntry = this.Add(supplier, amount, reference, description);
            costEntry.Tax = tax;
            costEntry.TaxRate = taxRate;
            return costEntry;
        }

        /// <summary>
        /// Perform the actual add, after validation has occurred.
        /// </summary>
        /// <param name="costEntry"></param>
        private void add(CostAllocation costEntry)
        {
            costEntry.SetOwner(owner);
            this.InnerList.Add(costEntry);
        }

        /// <summary>
        /// Remove an entry from the cost allocations collection.
        /// 
        /// The item will not be removed from the database until the
        /// document is recalculated in the usual way, for example
        /// as in <see cref="InvoiceTransaction.Save()"/>
        /// </summary>
        /// <exception cref="EvolutionException"></exception>
        public void Remove(CostAllocation costEntry)
        {
            checkReadOnly();
            this.InnerList.Remove(costEntry);
            // The entry is only queued here; the database row is removed when the collection is
            // saved.
            deletedItems.Add(costEntry);
        }

        /// <summary>
        /// This overrides CollectionBase.OnClear().
        /// This method provides a hook into the CollectionBase.Clear() method. 
        /// Code here will run just before Clear() is executed.
        /// </summary>
        protected override void OnClear()
        {
            base.OnClear();
        }

        /// <summary>
        /// Removes a specific instance of a cost allocation.
        /// </summary>
        /// <param name="index"></param>
        /// <exception cref="EvolutionException"></exception>
        public void RemoveAt(int index)
        {
            this.Remove(this[index]);
        }


        /// <summary>
        /// Total of all cost in collection, in the supplier's currency.
        /// </summary>
        public double TotalAmount
        {
            get
            {
                double result = 0;
                foreach (CostAllocation cost in this.InnerList)
                {
                    result += cost.Amount;
                }
                return result;
            }
        }

        /// <summary>
        /// Total of all cost in collection, in the native currency of the collection.
        /// </summary>
        public double TotalAmountForeign
        {
            get
            {
                double result = 0;
                foreach (CostAllocation cost in this.InnerList)
                {
                    result += cost.ForeignAmount;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns a new instance of CostAllocationCollection that is a copy of this instance.
        /// </summary>
        /// <returns></returns>
        internal CostAllocationCollection Clone()
        {
            // The clone has no owner and starts with no pending deletions. updateOwner attaches it
            // to a document later.
            var clone = new CostAllocationCollection();
            foreach (CostAllocation original in this)
            {
                CostAllocation copy = original.Clone();
                clone.InnerList.Add(copy);
            }

            return clone;
        }

        // Needed when copying doc exchange rates to additional costs.
        internal void updateOwner(PurchasesDocumentBase newOwner)
        {
            this.owner = newOwner;
            foreach (object entry in this.InnerList)
            {
                ((CostAllocation)entry).SetOwner(newOwner);
            }
        }

        /// <summary>
        /// Distributes the costs across the document detail in relation to the 
        /// proportion that each item value covers on the total value of the document.
        /// </summary>
        public void _Distribute()
        {
            RecordBase.RejectNull(this.owner, "Additional cost collection requires an owner document to allow cost distribution.");
            double fcost = TotalAmount;
            double fcostf = TotalAmountForeign;
            // These copies keep the full cost totals while fcost and fcostf are reduced line by
            // line.
            double pcost = TotalAmount;
            double pcostf = TotalAmountForeign;
            double totalExcl = 0;
            double totalExclf = 0;

            foreach (OrderDetail orderDetail in this.owner.Detail)
            {
                if (orderDetail.TotalToProcessExcl > 0)
                {
                    totalExcl += orderDetail.TotalToProcessExcl;
                    totalExclf += orderDetail.TotalToProcessExclForeign;
                }
            }
            // When no line has a positive exclusive value there is nothing to weigh the cost
            // against, so the owner's fixed-split flags are left as they were. This also keeps the
            // divisions below from dividing by zero.
            if (totalExcl == 0) return;

            foreach (OrderDetail orderDetail in this.owner.Detail)
            {
                if (orderDetail.TotalToProcessExcl > 0)
                {
                    // Each line gets its share of the cost in proportion to its exclusive value,
                    // e.g. lines of 300 and 700 sharing a cost of 50 get 15 and 35. Lines whose
                    // value is zero or negative keep their existing additional cost.
                    orderDetail.TotalAdditionalCost = (orderDetail.TotalToProcessExcl / totalExcl) * fcost;
                    orderDetail.TotalAdditionalCostForeign = totalExclf == 0 ? 0 : (orderDetail.TotalToProcessExclForeign / totalExclf) * fcostf;
                    // The running totals shrink after every line that takes a share, so each later
                    // line is measured against the value and cost still left, not against the
                    // original totals. The lines are therefore handled strictly in detail order.
                    totalExcl -= orderDetail.TotalToProcessExcl;
                    totalExclf -= orderDetail.TotalToProcessExclForeign;
                    fcost -= orderDetail.TotalAdditionalCost;
                    fcostf -= orderDetail.TotalAdditionalCostForeign;
                }
            }

            // The fixed split amounts are set from pcost and pcostf, the totals taken before the
            // loop, because fcost and fcostf have been run down while the costs were spread.
            owner.GRVSplitFixedCost = true;
            owner.GRVSplitFixedAmount = pcost;
            owner.GRVSplitFixedAmountForeign = pcostf;
        }
    }


    ///<summary>
    /// Instantiates an additional cost allocation.
    ///</summary>
    // This class is a GRV Split table up till version 3.30. Then it was changed to a supplier account additional cost table
    public class CostAllocation : BranchedRecordBase
    {
        private Supplier account;
        private Currency currency;
        private TaxRate taxRate;
        private bool isValueForeign = false;

        private Db.DBInvoiceGrvSplit record = new Db.DBInvoiceGrvSplit();

 
        public CostAllocation()
        {
            // The rate starts at 1 so that CalcValues never divides by zero on a new entry.
            record.fForexRate = 1;
        }

        public CostAllocation(int ID)
        {
            record.Get(ID);
        }


        /// <summary>
        /// The supplier the invoice is for.  Required.
        /// </summary>
        ///<exception cref="EvolutionException"></exception>
        ///<exception cref="UnsavedRecordException"></exception> 
        public Supplier Supplier
        {
            get 
            {
                if (this.account == null && record.iGrvSplitVendorID > 0) {
                    this.account = new Supplier(record.iGrvSplitVendorID);
                }
                return this.account; 
            }
            set 
            {
                RecordBase.RejectUnsaved(value);
                if (value == null) record.iGrvSplitVendorID = 0;
                else record.iGrvSplitVendorID = value.ID;
                this.account = value;
                // This reads value.IsForeignCurrencyAccount only when a supplier is given. The
                // supplier's currency and current rate are
                // only pulled in while no foreign amount has been recorded, so values already
                // entered are not replaced.
                if (value != null && value.IsForeignCurrencyAccount && record.fForexAmount == 0) 
                    this.SetForeignSupplierVariables();
            }
        }

        /// <summary>
        /// The primary key of the supplier the document is for.
        /// 
        /// This is an alternative to the Account property, which is more convenient in COM and therefor
        /// recommended for use from a .NET Business Object Layer, but for executing manual SQL this can
        /// also be useful.
        /// </summary>
        /// <remarks>Setting this property does not validate the value, and care should be taken
        /// when using this with a new value that is not valid.</remarks>
        ///<exception cref="EvolutionException"></exception>
        ///<exception cref="UnsavedRecordException"></exception> 
        public int SupplierID
        {
            get { return record.iGrvSplitVendorID; }
            set 
            {
                if (value != record.iGrvSplitVendorID) {
                    record.iGrvSplitVendorID = value;
                    this.account = null;
                }
            }
        }

        ///<summary>
        ///Value of the invoice as from the supplier invoice. (Adds provision for exchange rates)
        ///</summary>
        /// <exception cref="EvolutionException"></exception>
        public double Amount
        {
            get { return record.fGrvSplitAmount; }
            set 
            {
                RecordBase.RejectNegative(value, "{0:N2} is invalid as a cost allocation value.");
                // This marks the local amount as the source for CalcValues, so the foreign amount
                // is derived from it.
                this.isValueForeign = false;
                record.fGrvSplitAmount = value;
                CalcValues();
                this.CalculateTax();
            }
        }
               
        ///<summary>
        ///Tax on the value of the invoice as from the supplier invoice. (Adds provision for exchange rates)
        ///</summary>
        /// <exception cref="EvolutionException"></exception>
        public double Tax
        {
            get { return record.fGrvSplitTaxAmnt; }
            set {
                record.fGrvSplitTaxAmnt = value;
                CalcValues();
                this.CalculateTax();
            }
        }

        /// <summary>
        /// The value against the value of the invoice, in foreign currency.
        /// 
        /// Setting this property will indicate that the foreign value has
        /// been entered as a manual override, so recalculation of the document
        /// will not attempt to recalculate the foreign value using the exchange
        /// rate to the local currency value of the item.
        /// </summary>
        /// <exception cref="EvolutionException"></exception>
        public double ForeignAmount
        {
            get {
                return record.fForexAmount;
            }
            set 
            {
                RecordBase.RejectNegative(value, "{0:N2} is invalid as a foreign cost allocation value.");
                // This marks the foreign amount as a manual override, so CalcValues derives the
                // local amount from it instead.
                this.isValueForeign = true;
                record.fForexAmount = value;
                CalcValues();
                this.CalculateTax();
            }
        }

        /// <summary>
        /// The value against tax on the invoice, in foreign currency.
        /// 
        /// Setting this property will indicate that the foreign value has
        /// been entered as a manual override, so recalculation of the document
        /// will not attempt to recalculate the foreign value using the exchange
        /// rate to the local currency value of the item.
        /// </summary>
        public double ForeignTax
        {
            get { return record.fForexTaxAmount; }
            set { record.fForexTaxAmount = value; }
        }

        ///<summary>
        ///The Supplier Invoice this sheet is for (only used if an invoice is physically captured).
        ///</summary>
        public string Reference
        {
            get { return record.cGRVSplitReference; }
            set { record.cGRVSplitReference = value; }
        }

        ///<summary>
        ///Description of the additional cost (e.g. freight, compliance charges, etc).
        ///</summary>
        public string Description
        {
            get { return record.cGrvSplitDescription; }
            set { record.cGrvSplitDescription = value; }
        }

        /// <summary>
        /// Exchange rate on the purchase invoice between the supplier currency and the home currency.
        /// </summary>
        /// <exception cref="EvolutionException"></exception>
        public double ExchangeRate
        {
            get { return record.fForexRate; }
            set { 
                TransactionBase.ValidateExchangeRate(value);
                record.fForexRate = value; 
                CalcValues();
                this.CalculateTax();
            }
        }

        /// <summary>
        /// Whichever amount was last set by the caller is treated as the source and the other is
        /// derived from it. For example, a local amount of 150 at a rate of 15 gives a foreign
        /// amount of 10.
        /// </summary>
        private void CalcValues() {
            if (this.isValueForeign) {
                record.fGrvSplitAmount = this.ForeignAmount * this.ExchangeRate;
            } else {
                // Dividing by the exchange rate relies on ExchangeRate being non-zero. The default
                // constructor sets it to 1, and the ExchangeRate setter validates any new rate.
                record.fForexAmount = this.Amount / this.ExchangeRate;
            }
        }

        ///<summary>
        ///The foreign currency the Supplier operates in.
        ///</summary>
        /// <exception cref="EvolutionException"></exception>
        public Currency Currency
        {
            get
            {
                if (this.currency == null && record.iCurrencyID > 0) {
                    this.currency = new Currency(record.iCurrencyID);
                }
                return this.currency;
            }
            set 
            {
                RecordBase.RejectUnsaved(value);
                if (value == null) record.iCurrencyID = 0;
                else record.iCurrencyID = value.ID;
                this.currency = value; 
            }
        }

        /// <summary>
        /// The primary key of the currency.
        /// 
        /// This is an alternative to the Currency property, which is more convenient in COM and therefore
        /// recommended for use from a .NET Business Object Layer, but for executing manual SQL this can
        /// also be useful.
        /// </summary>
        /// <remarks>Setting this property does not validate the value, and care should be taken
        /// when using this with a new value that is not valid.</remarks>
        ///<exception cref="EvolutionException"></exception>
        ///<exception cref="UnsavedRecordException"></exception> 
        public int CurrencyID
        {
            get { return record.iCurrencyID; }
            set {
                if (value != record.iCurrencyID) {
                    record.iCurrencyID = value;
                    this.currency = null;
                    // Amounts are recalculated with the current rate, but the rate itself is not
                    // refreshed for the new currency.
                    CalcValues();
                }
            }
        }

        public TaxRate TaxRate
        {
            get
            {
                if (this.taxRate == null && record.iGrvSplitTaxTypeID > 0)
                {
                    this.taxRate = new TaxRate(record.iGrvSplitTaxTypeID);
                }
                return this.taxRate;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                if (value == null) record.iGrvSplitTaxTypeID = 0;
                else record.iGrvSplitTaxTypeID = value.ID;
                this.taxRate = value;
                this.CalculateTax();
            }
        }

        /// <summary>
        /// The primary key of the tax rate.
        /// 
        /// This is an alternative to the TaxRate property, which is more convenient in COM and therefore
        /// recommended for use from a .NET Business Object Layer, but for executing manual SQL this can
        /// also be useful.
        /// </summary>
        /// <remarks>Setting this property does not validate the value, and care should be taken
        /// when using this with a new value that is not valid.</remarks>
        ///<exception cref="EvolutionException"></exception>
        ///<exception cref="UnsavedRecordException"></exception> 
        public int TaxRateID
        {
            get { return record.iGrvSplitTaxTypeID; }
            set {
                if (value != record.iGrvSplitTaxTypeID) {
                    record.iGrvSplitTaxTypeID = value;
                    this.taxRate = null;
                }
            }
        }

        protected internal override void OnSave()
        {
            if (IsSaved) {
                record.Update();
            } else {
                record.Insert();
            }
        }

        ///<exception cref="EvolutionException"></exception>
        internal void Validate()
        {
            RecordBase.RejectNull(this.Supplier, "An additional cost allocation requires a supplier.");
            RecordBase.RejectEmpty(this.Reference, "An additional cost allocation requires a reference.");
            RecordBase.RejectEmpty(this.Description, "An additional cost allocation requires a description.");
        }

        /// <exception cref="UnsavedRecordException"></exception>
        protected internal override void OnDelete()
        {
            record.Delete();
        }

        internal void SetOwner(OrderBase document)
        {
            // This links the cost to its document through the document's LongID. For an unsaved
            // document, this takes whatever ID the document has at the moment it is called.
            record.iGrvSplitInvoiceID = document.LongID;
        }

        /// <summary>
        /// Returns a new instance of CostAllocation that is a copy of this instance.
        /// </summary>
        /// <returns></returns>
        internal CostAllocation Clone()
        {
            CostAllocation clone = (CostAllocation)this.MemberwiseClone();
            // The database record is cloned separately so the copy does not share field storage
            // with the original. Resetting the key to 0 makes the copy save as a new row.
            clone.record = (Db.DBInvoiceGrvSplit)record.Clone();
            clone.record.idInvoiceGrvSplit = 0;
            return clone;
        }

        /// <summary>
        /// The unique identifier of this additional cost allocation.
        /// </summary>
        public override int ID
        {
            get { return record.idInvoiceGrvSplit; }
        }
        /// <summary>
        /// The unique identifier of this additional cost allocation.
        /// </summary>
        public override long LongID
        {
            get { return record.idInvoiceGrvSplit; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        ///<summary>
        /// Find additional cost allocations for a supplier invoice.
        ///</summary>
        ///<param name="owner"></param>
        ///<returns>Array of additional cost allocations.</returns>
        internal static CostAllocation[] _Select(PurchasesDocumentBase owner) {
            // The owner's LongID is a number, so it is formatted straight into the criteria
            // without quoting.
            return _Select(
                string.Format("iGrvSplitInvoiceID = {0}", owner.LongID),
                "idInvoiceGrvSplit"
            );
        }

        public static CostAllocation[] _Select(string criteria)
        {
            return _Select(criteria, string.Empty);
        }

        /// <summary>
        /// Find additional cost allocations for a supplier invoice.
        /// </summary>
        /// <returns></returns>
        public static CostAllocation[] _Select(string criteria, string sortOrder)
        {
            DataTable data = List(criteria, sortOrder);
            CostAllocation[] result = new CostAllocation[data.Rows.Count];
            for (int i = 0; i < data.Rows.Count; i++)
            {
                CostAllocation costAllocation = new CostAllocation();
                costAllocation.record.Get(data.Rows[i]);
                result[i] = costAllocation;
            }
            return result;
        }

        /// <summary>
        /// Retrieve a list of additional cost allocations that match the specified criteria.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static DataTable List(string criteria)
        {
            return List(criteria, "idInvoiceGrvSplit");
        }

        public static DataTable List(string criteria, string sortOrder)
        {
            return Db.DBInvoiceGrvSplit.List(String.Empty, criteria, sortOrder);
        }

        /// <summary>
        /// Read the supplier variables (exchange rate, currency) that were defined when the supplier was created
        /// or set into the cost when it was added.
        /// </summary>
        private void SetForeignSupplierVariables() {
            this.Currency = this.Supplier.Currency;
            // The buying rate is looked up for the current time, not for the document date.
            // Assigning ExchangeRate recalculates the amounts and the tax.
            this.ExchangeRate = this.Supplier.Currency.Rates[System.DateTime.Now].BuyingRate;
        }

        /// <summary>
        /// Calculates the tax amounts from the amounts and the tax rate.
        /// </summary>
        private void CalculateTax() {

            // A missing tax rate or a zero rate clears both tax amounts, even if Tax was set
            // directly. The Tax setter calls this method, so a manually entered value is
            // overwritten.
            if ((this.TaxRate == null) || (this.TaxRate.Rate == 0)) {
                record.fGrvSplitTaxAmnt = 0;
                record.fForexTaxAmount = 0;
            } else {
                double rate = this.TaxRate.Rate;
                // The tax is rounded to currency precision before it is stored. The local and
                // foreign tax amounts are worked out independently, each from its own amount.
                double taxAmount = 
                    Utils.CurrencyRound(
                        rate == 100 ? Amount : 
                        Utils.CalcTaxFromExcl(Amount, rate)
                    );
                double taxAmountForeign = 
                    Utils.CurrencyRound(
                        rate == 100 ? ForeignAmount :
                        Utils.CalcTaxFromExcl(ForeignAmount, rate)
                    );
                // At a 100 percent rate the whole amount is treated as tax, so the tax takes the
                // full value and the net amounts become zero.
                double amount = rate == 100 ? 0 : Amount;
                double amountForeign = rate == 100 ? 0 : ForeignAmount;
                record.fGrvSplitTaxAmnt = taxAmount;
                record.fForexTaxAmount = taxAmountForeign;
                record.fGrvSplitAmount = amount;
                record.fForexAmount = amountForeign;
            }
        }
    }
}
