/*
 * Holds the contra split lines of one batch detail line and tracks saved records that were removed
 * or replaced, so that Save can delete them after saving the lines that remain. Records enter the
 * list either from the database, when the owning detail has a nonzero ID, or through the public
 * Add overloads. Those overloads check the codes, turn the amount into an exclusive figure from
 * the detail's tax mode and rate, and may ask the detail to recalculate its line amounts. Every
 * entry path goes through Validate, which points the record at the owning detail and enforces the
 * batch's AllowGLContraSplit flag. Adds, removals and indexer replacements each raise
 * CollectionChanged.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Enumerated collection of batch contra split invoice records.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class BatchContraSplitCollection : CollectionBase
    {
        /// <summary>
        /// Taken from the detail's ReturnOwner and used as the iBatchID filter when lines are
        /// loaded from the database.
        /// </summary>
        private BatchBase batchOwner;
        /// <summary>
        /// Every record added or validated is given this detail as its owner, and its tax mode and
        /// tax type drive the amount calculations.
        /// </summary>
        private BatchDetail detailOwner;

        /// <summary>
        /// Fired after each change to the list, with the affected record and whether it was added
        /// or deleted.
        /// </summary>
        public delegate void BatchContraSplitChangedEventHandler(object sender, BatchContraSplitCollectionChangedEventArgs e);
        public event BatchContraSplitChangedEventHandler CollectionChanged;
        public void OnCollectionChanged(BatchContraSplitCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null)
                CollectionChanged(this, e);
        }

        /// <summary>
        /// Holds only records with ID greater than zero that left the list. Unsaved records have no
        /// database row, so they are simply dropped.
        /// </summary>
        private ArrayList deletedItems = new ArrayList();

        /// <summary>
        /// Leaves both owners null. Clone uses this constructor and fills InnerList directly.
        /// </summary>
        internal BatchContraSplitCollection() { }

        /// <summary>
        /// A detail whose ID is zero has nothing stored yet, so its collection starts empty instead
        /// of querying the database.
        /// </summary>
        internal BatchContraSplitCollection(BatchDetail batchDetail)
        {
            detailOwner = batchDetail;
            batchOwner = batchDetail.ReturnOwner();
            if (detailOwner.ID != 0)
                this.loadContraSplit();
        }

        /// <summary>
        /// Returns a contra split record that matches the specified index.
        /// </summary>
        public BatchContraSplit this[int index]
        {
            get { return (BatchContraSplit)this.InnerList[index]; }
            set
            {
                // Validate runs before the list is touched, so a rejected record leaves the
                // existing entry in place.
                RecordBase.RejectNull(value, "Null contra split reference passed to batch contra split collection indexer.");
                this.Validate(value);
                BatchContraSplit oldRecord = (BatchContraSplit)this.InnerList[index];
                this.InnerList[index] = value;
                // Reassigning the same saved instance must not queue it for deletion. Both events
                // below are still raised in that case.
                if (oldRecord.ID > 0 && oldRecord != value)
                    deletedItems.Add(oldRecord);
                OnCollectionChanged(new BatchContraSplitCollectionChangedEventArgs(oldRecord, BatchContraSplitChangeAction.Deleted));
                OnCollectionChanged(new BatchContraSplitCollectionChangedEventArgs(value, BatchContraSplitChangeAction.Added));
            }
        }

        /// <summary>
        /// Sum of Amount Excl. fields of child items.
        /// </summary>
        public double TotalAmountExclusive
        {
            get
            {
                // Sums whatever is in the list at the moment of the call, so an empty collection
                // gives 0.0. The five totals below follow the same pattern with other amount
                // fields.
                double total = 0.0;
                foreach (BatchContraSplit item in this) total += item.AmountExclusive;
                return total;
            }
        }
        /// <summary>
        /// Sum of Amount Excl. Foreign fields of child items.
        /// </summary>
        public double TotalAmountExclusiveForeign
        {
            get
            {
                double total = 0.0;
                foreach (BatchContraSplit item in this) total += item.AmountExclusiveForeign;
                return total;
            }
        }
        /// <summary>
        /// Sum of Amount Incl. fields of child items.
        /// </summary>
        public double TotalAmountInclusive
        {
            get
            {
                double total = 0.0;
                foreach (BatchContraSplit item in this) total += item.AmountInclusive;
                return total;
            }
        }
        /// <summary>
        /// Sum of Amount Incl. Foreign fields of child items.
        /// </summary>
        public double TotalAmountInclusiveForeign
        {
            get
            {
                double total = 0.0;
                foreach (BatchContraSplit item in this) total += item.AmountInclusiveForeign;
                return total;
            }
        }
        /// <summary>
        /// Sum of Amount Tax fields of child items.
        /// </summary>
        public double TotalAmountTax
        {
            get
            {
                double total = 0.0;
                // Sums each item's TaxAmount field. Add sets only AmountExclusive, so this total
                // depends on how BatchContraSplit fills TaxAmount.
                foreach (BatchContraSplit item in this) total += item.TaxAmount;
                return total;
            }
        }
        /// <summary>
        /// Sum of Amount Tax Foreign fields of child items.
        /// </summary>
        public double TotalAmountTaxForeign
        {
            get
            {
                double total = 0.0;
                foreach (BatchContraSplit item in this) total += item.TaxAmountForeign;
                return total;
            }
        }

        private void loadContraSplit()
        {
            try
            {
                // Clears the list first, so any records already held are replaced by the stored
                // ones.
                this.InnerList.Clear();
                // Selects only the rows whose batch ID and permanent line ID match the two owners,
                // which is why batchOwner must be set before this call.
                DataTable details = DBARAPBatchContraSplit.List(string.Empty, string.Format("{0} = {1} and {2} = {3}", "iBatchID", batchOwner.ID, "iLinePermID", detailOwner.PermanentLineID), "idARAPBatchContraSplit");
                foreach (DataRow row in details.Rows)
                {
                    BatchContraSplit contraSplitRecord = new BatchContraSplit((int)row["idARAPBatchContraSplit"]);
                    // IsLoading is true only while the record passes through the private Add,
                    // which validates it, adds it and raises Added.
                    contraSplitRecord.IsLoading = true;
                    this.Add(contraSplitRecord);
                    contraSplitRecord.IsLoading = false;
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Re-points both owner fields and each held record at the new detail. The
        /// AllowGLContraSplit check is not repeated here.
        /// </summary>
        internal void updateOwner(BatchDetail newOwner)
        {
            detailOwner = newOwner;
            batchOwner = newOwner.ReturnOwner();
            foreach (object item in InnerList)
                ((BatchContraSplit)item).SetOwner(newOwner);
        }

        /// <summary>
        /// Adds the specified contra split record to collection.
        /// </summary>
        private void Add(BatchContraSplit contraSplitRecord)
        {
            // Unlike the public overloads, this path does no argument checks and no amount
            // calculation, and the record keeps its stored values.
            RecordBase.RejectNull(contraSplitRecord, "Null contra split reference passed to batch contra split collection Add method.");
            SetDefaults(contraSplitRecord);
        }
        /// <summary>
        /// Adds a new contra split record from the passed attributes. Use this function if neither Tax Line nor Project is to be used.
        /// </summary>
        public void Add(string glAccount, string description, double amount)
        {
            Add(glAccount, description, amount, string.Empty, string.Empty);
        }
        /// <summary>
        /// Adds a new contra split record from the passed attributes. Use this function if Tax Line is to be used.
        /// </summary>
        public void Add(string glAccount, string description, double amount, string taxType)
        {
            Add(glAccount, description, amount, taxType, string.Empty);
        }
        /// <summary>
        /// Adds a new contra split record from the passed attributes. Use this function if Tax Line and Project are to be used.
        /// </summary>
        public void Add(string glAccount, string description, double amount, string taxType, string project)
        {
            // The exclusive amount is derived from the detail's tax mode, so an unsaved detail
            // must have a tax mode before a line can be added.
            if (!this.detailOwner.IsSaved && !this.detailOwner.IsTaxModeSet) { throw new EvolutionException("Batch detail amount (Excl or Incl) has to be specified before adding a contra split line."); }
            // Once the flag is true it stays true. Otherwise it becomes true as soon as a line is
            // added with a non-empty tax type.
            this.detailOwner.IsTaxOnContraSplit = !this.detailOwner.IsTaxOnContraSplit ? !string.IsNullOrEmpty(taxType) : this.detailOwner.IsTaxOnContraSplit;
            ValidateArgs(glAccount, description, taxType, project);
            // Only AmountExclusive is set from the amount. For example, 115 with a 15% rate in
            // Inclusive mode gives 100.
            BatchContraSplit contraSplitRecord = new BatchContraSplit()
            {
                GLAccount = new GLAccount(glAccount),
                Description = description,
                AmountExclusive = CalcExclAmount(amount, taxType),
                TaxType = !string.IsNullOrEmpty(taxType) ? new TaxRate(taxType) : null,
                Project = !string.IsNullOrEmpty(project) ? new Project(project) : null
            };
            SetDefaults(contraSplitRecord);
            // When tax is carried on the contra splits, the detail's own amounts change with each
            // new line.
            if (this.detailOwner.IsTaxOnContraSplit) this.detailOwner.RecalculateLineAmounts();
        }

        /// <summary>
        /// Removes the specified contra split record from collection.
        /// </summary>
        public void Remove(BatchContraSplit contraSplitRecord)
        {
            RecordBase.RejectNull(contraSplitRecord, "Null contra split reference passed to batch contra split collection Remove method.");
            InnerList.Remove(contraSplitRecord);
            // Records with ID zero were never stored, so removing them needs no database delete.
            if (contraSplitRecord.ID > 0)
                deletedItems.Add(contraSplitRecord);
            OnCollectionChanged(new BatchContraSplitCollectionChangedEventArgs(contraSplitRecord, BatchContraSplitChangeAction.Deleted));
        }

        /// <summary>
        /// Removes the contra split record at the specified index of collection.
        /// </summary>
        public void RemoveAt(int index)
        {
            // An invalid index throws from the indexer's getter before anything is removed.
            this.Remove(this[index]);
        }

        /// <summary>
        /// Saves contents to database.
        /// </summary>
        internal void Save()
        {
            // Remaining records are saved before the queued ones are deleted. The queue is then
            // cleared, so a second Save does not delete them again.
            foreach (object item in InnerList)
                ((BatchContraSplit)item).Save();
            foreach (object item in deletedItems) ((BatchContraSplit)item).DeleteFinal();
            deletedItems.Clear();
        }
        /// <summary>
        /// Flags collection and its contents as deleted.
        /// </summary>
        internal void Delete()
        {
            // Items still in the list are only flagged as deleted here. Records already queued by
            // Remove are deleted for good.
            foreach (object item in InnerList) ((BatchContraSplit)item).Delete();
            foreach (object item in deletedItems) ((BatchContraSplit)item).DeleteFinal();
            // Both lists end empty, so Save on this collection afterwards does nothing.
            InnerList.Clear();
            deletedItems.Clear();
        }

        private static void ValidateArgs(string glAccount, string description, string taxRate, string project)
        {
            // Each existence check skips empty codes, so an empty tax type or project is accepted.
            // An empty GL account passes here and is rejected a few lines below.
            if (!ObjectTypeExists(glAccount, typeof(GLAccount)) && !string.IsNullOrEmpty(glAccount)) { throw new EvolutionException(string.Format("GL Account \'{0}\' not found", glAccount)); }
            if (!ObjectTypeExists(taxRate, typeof(TaxRate)) && !string.IsNullOrEmpty(taxRate)) { throw new EvolutionException(string.Format("Tax Rate \'{0}\' not found", taxRate)); }
            if (!ObjectTypeExists(project, typeof(Project)) && !string.IsNullOrEmpty(project)) { throw new EvolutionException(string.Format("Project \'{0}\' not found", project)); }
            // The code is checked before this presence test, so a non-empty unknown GL account
            // reports "not found" rather than "no code".
            if (string.IsNullOrEmpty(glAccount)) { throw new EvolutionException(string.Format("No GL Account code specified", glAccount)); }
            if (string.IsNullOrEmpty(description)) { throw new EvolutionException(string.Format("No line description specified", glAccount)); }
        }

        private void SetDefaults(BatchContraSplit contraSplitRecord)
        {
            // Validation comes before insertion, so a record refused by the batch never enters the
            // list or raises Added.
            this.Validate(contraSplitRecord);
            this.InnerList.Add(contraSplitRecord);
            OnCollectionChanged(new BatchContraSplitCollectionChangedEventArgs(contraSplitRecord, BatchContraSplitChangeAction.Added));
        }

        private void Validate(BatchContraSplit contraSplitRecord)
        {
            contraSplitRecord.SetOwner(this.detailOwner);
            // With no batch owner, the AllowGLContraSplit check is skipped and the record is still
            // accepted.
            BatchBase owner = this.detailOwner.ReturnOwner();
            if (owner != null)
                if (!owner.AllowGLContraSplit) { throw new EvolutionException(string.Format("Adding a GL contra split to this batch is not permitted. Batch properties : AllowGLContraSplit = \'{0}\'.", owner.AllowGLContraSplit)); }
        }

        private double CalcExclAmount(double amount, string taxRate)
        {
            string newTaxRate;
            // With no tax type given, the detail's tax type supplies the rate. An unknown code
            // gives rate 0.
            if (string.IsNullOrEmpty(taxRate) && this.detailOwner.TaxType != null) newTaxRate = this.detailOwner.TaxType.Code;
            else  newTaxRate = taxRate;
            TaxRate thisTaxRate = TaxRate.FindByCode(newTaxRate) != -1 ? new TaxRate(newTaxRate) : null;
            double rate = thisTaxRate != null ? thisTaxRate.Rate : 0;
            // Exclusive mode returns the amount unchanged. Inclusive mode strips tax, for example
            // 230 at 15% gives 230 / 1.15 = 200. Any other mode gives 0.0.
            if (this.detailOwner.TaxMode == TaxMode.Exclusive)
                return amount;
            else if (this.detailOwner.TaxMode == TaxMode.Inclusive)
            {
                // A rate of exactly 100 returns 0.0 instead of dividing.
                if (rate != 100.00) return amount / (1.0 + (rate / 100.0));
                else return 0.0;
            }
            else return 0.0;
        }
        /// <summary>
        /// Unlike CalcExclAmount, this method does not fall back to the detail's tax type. For
        /// example, 100 in Exclusive mode at 15% gives 15, and 115 in Inclusive mode at 15% also
        /// gives 15.
        /// </summary>
        private double CalcTaxAmount(double amount, string taxRate)
        {
            TaxRate thisTaxRate = TaxRate.FindByCode(taxRate) != -1 ? new TaxRate(taxRate) : null;
            double rate = thisTaxRate != null ? thisTaxRate.Rate : 0;
            if (this.detailOwner.TaxMode == TaxMode.Exclusive)
                return amount * rate / 100.00;
            else if (this.detailOwner.TaxMode == TaxMode.Inclusive)
            {
                // At a rate of exactly 100, the whole amount is treated as tax.
                if (rate != 100.00) return amount - (amount / (1.0 + (rate / 100.0)));
                else return amount;
            }
            else return 0.0;
        }

        /// <summary>
        /// Each FindByCode call returns -1 when the code is not found. Any type other than the
        /// three listed is reported as missing.
        /// </summary>
        private static bool ObjectTypeExists(string code, System.Type type)
        {
            if (type == typeof(GLAccount)) return GLAccount.FindByCode(code) != -1;
            else if (type == typeof(TaxRate)) return TaxRate.FindByCode(code) != -1;
            else if (type == typeof(Project)) return Project.FindByCode(code) != -1;
            else return false;
        }
        public enum BatchContraSplitChangeAction { Added, Deleted }
        /// <summary>
        /// Both fields are public and are set once, by the constructor.
        /// </summary>
        public class BatchContraSplitCollectionChangedEventArgs : EventArgs
        {
            public BatchContraSplit ContraSplitRecord;

            public BatchContraSplitChangeAction Action;

            public BatchContraSplitCollectionChangedEventArgs(BatchContraSplit contraSplitRecord, BatchContraSplitChangeAction action)
            {
                ContraSplitRecord = contraSplitRecord;
                Action = action;
            }
        }

        /// <summary>
        /// Item clones go straight into InnerList, bypassing SetDefaults. No owner is set, no
        /// validation runs and no events fire, and the pending deletions are not copied.
        /// </summary>
        public object Clone()
        {
            BatchContraSplitCollection newColl = new BatchContraSplitCollection();
            foreach (BatchContraSplit item in this)
            {
                newColl.InnerList.Add(item.Clone());
            }
            return newColl;
        }
    }
}
