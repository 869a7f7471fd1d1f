/*
 * The lines of an order document (OrderBase): loaded from the document's _btblInvoiceLines rows,
 * saved, processed and detached with it, and summed into the document's totals. Written from its
 * callers in OrderBase and its subclasses; it follows RetailDocketDetailCollection, the same
 * collection for retail dockets.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// The detail lines of an order document.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class OrderDetailCollection : CollectionBase, ICloneable
    {
        // Saved lines that were removed; Save deletes them after saving the remaining lines.
        ArrayList deletedItems = new ArrayList();
        OrderBase owner = null;

        internal OrderDetailCollection()
        {
        }

        internal OrderDetailCollection(OrderBase parentDocument)
        {
            owner = parentDocument;
            if (owner.ID != 0)
                loadOrderDetail();
        }

        // Loads the stored lines of the owner in line order.
        void loadOrderDetail()
        {
            InnerList.Clear();
            SqlCommand command = new SqlCommand("select idInvoiceLines from [_btblInvoiceLines] where iInvoiceID = @iInvoiceID order by iLineID", DatabaseContext.DBConnection);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            command.Parameters.AddWithValue("@iInvoiceID", owner.ID);
            if (DatabaseContext.DBTransaction != null)
                command.Transaction = DatabaseContext.DBTransaction;
            DataTable lines = new DataTable();
            new SqlDataAdapter(command).Fill(lines);
            foreach (DataRow row in lines.Rows)
            {
                OrderDetail line = new OrderDetail(Convert.ToInt64(row["idInvoiceLines"]));
                line.IsLoading = true;
                Add(line);
                line.IsLoading = false;
            }
        }

        internal void UpdateOwner(OrderBase newOwner)
        {
            owner = newOwner;
            foreach (OrderDetail line in InnerList)
                line.SetDocument(newOwner);
        }

        internal OrderDetail getByID(long id)
        {
            foreach (OrderDetail line in InnerList)
                if (line.LongID == id)
                    return line;
            return null;
        }

        /// <summary>
        /// The line at the given 0-based position.
        /// </summary>
        public OrderDetail this[int index]
        {
            get { return (OrderDetail)InnerList[index]; }
            set
            {
                InnerList[index] = value;
                reIndex();
            }
        }

        /// <summary>
        /// Adds a new line to the document.
        /// </summary>
        public void Add(OrderDetail detailRecord)
        {
            RecordBase.RejectNull(detailRecord, "Null detail reference passed to order detail collection Add method.");

            if (detailRecord.taxMode != owner.TaxMode)
            {
                if (owner.IsLoading || detailRecord.IsLoading)
                    detailRecord.taxMode = owner.TaxMode;
                else
                    throw new EvolutionException("Detail records cannot be added to a document with a different tax mode.  Document: {0}; detail record: {1}", owner.TaxMode, detailRecord.taxMode);
            }
            if (detailRecord.LongID != 0 && !owner.IsLoading && InnerList.Contains(detailRecord))
                throw new InvalidOperationException("The detail record is already part of the collection.");
            if (detailRecord.Document != null)
                throw new InvalidOperationException("The detail record already belongs to another document.");
            if (detailRecord.LongID != 0 && !owner.IsLoading && !detailRecord.IsLoading)
                throw new InvalidOperationException("Only unsaved detail records can be added to an order document.");
            if (owner.State == DocumentState.Archived && !owner.IsLoading)
                throw new InvalidOperationException("Detail records cannot be added to an archived order document.");

            if (!owner.IsLoading && !detailRecord.IsLoading)
            {
                CancelEventArgs e = new CancelEventArgs();
                owner.BeforeAddDetail(detailRecord, e);
                if (e.Cancel)
                    return;
            }

            detailRecord.SetDocument(owner);
            InnerList.Add(detailRecord);
            detailRecord.Index = InnerList.Count;
        }

        /// <summary>
        /// Removes an unprocessed line; a saved line is deleted when the document is saved.
        /// </summary>
        public void Remove(OrderDetail detailRecord)
        {
            RecordBase.RejectNull(detailRecord, "Null detail record reference passed to order detail collection Remove method.");
            if (Math.Abs(detailRecord.Outstanding) < Math.Abs(detailRecord.Quantity))
                throw new EvolutionException("A confirmed (or partially confirmed) line cannot be deleted.");

            InnerList.Remove(detailRecord);
            reIndex();
            if (detailRecord.LongID > 0)
                deletedItems.Add(detailRecord);
        }

        public void RemoveAt(int index)
        {
            Remove(this[index]);
        }

        protected override void OnClear()
        {
            while (InnerList.Count > 0)
                RemoveAt(0);
        }

        void reIndex()
        {
            int index = 1;
            foreach (OrderDetail line in InnerList)
                line.Index = index++;
        }

        internal void Detach(bool clearSerialNumbers)
        {
            foreach (OrderDetail line in InnerList)
                line.Detach(clearSerialNumbers);
        }

        internal void Save()
        {
            foreach (OrderDetail line in InnerList)
                line.Save();
            foreach (OrderDetail line in deletedItems)
                line.DeleteFinal();
            deletedItems.Clear();
        }

        internal void Process(long archID)
        {
            foreach (OrderDetail line in InnerList)
                line.Process(archID);
        }

        public object Clone()
        {
            OrderDetailCollection lines = new OrderDetailCollection();
            lines.owner = owner;
            foreach (OrderDetail line in InnerList)
                lines.InnerList.Add(line.Clone());
            return lines;
        }

        /// <summary>
        /// The number of lines processed in the last operation.
        /// </summary>
        public int LastProcessCount
        {
            get
            {
                int count = 0;
                foreach (OrderDetail line in InnerList)
                    if (line.LastProcess != 0)
                        count++;
                return count;
            }
        }

        double sum(Func<OrderDetail, double> value)
        {
            double total = 0;
            foreach (OrderDetail line in InnerList)
                total += value(line);
            return total;
        }

        public double TotalExcl { get { return sum(d => d.TotalExcl); } }
        public double TotalExclForeign { get { return sum(d => d.TotalExclForeign); } }
        public double TotalTax { get { return sum(d => d.TotalTax); } }
        public double TotalTaxForeign { get { return sum(d => d.TotalTaxForeign); } }
        internal double TotalExclAfterDocumentDiscount { get { return sum(d => d.TotalAfterDocumentDiscountExcl); } }
        internal double TotalExclAfterDocumentDiscountForeign { get { return sum(d => d.TotalAfterDocumentDiscountExclForeign); } }
        public double TotalTaxAfterDocumentDiscount { get { return sum(d => d.TotalTaxAfterDocumentDiscount); } }
        public double TotalTaxAfterDocumentDiscountForeign { get { return sum(d => d.TotalTaxAfterDocumentDiscountForeign); } }

        public double TotalToProcessExcl { get { return sum(d => d.TotalToProcessExcl); } }
        public double TotalToProcessExclForeign { get { return sum(d => d.TotalToProcessExclForeign); } }
        public double TotalToProcessExclAfterDocumentDiscount { get { return sum(d => d.TotalToProcessAfterDocumentDiscountExcl); } }
        public double TotalToProcessExclForeignAfterDocumentDiscount { get { return sum(d => d.TotalToProcessAfterDocumentDiscountExclForeign); } }
        public double TotalToProcessTax { get { return sum(d => d.TotalToProcessTax); } }
        public double TotalToProcessTaxForeign { get { return sum(d => d.TotalToProcessTaxForeign); } }
        public double TotalToProcessTaxAfterDocumentDiscount { get { return sum(d => d.TotalToProcessTaxAfterDocumentDiscount); } }
        public double TotalToProcessTaxForeignAfterDocumentDiscount { get { return sum(d => d.TotalToProcessTaxForeignAfterDocumentDiscount); } }
        public double TotalToProcessIncl { get { return sum(d => d.TotalToProcessIncl); } }
        public double TotalToProcessInclForeign { get { return sum(d => d.TotalToProcessInclForeign); } }
        public double TotalToProcessInclAfterDocumentDiscount { get { return sum(d => d.TotalToProcessInclAfterDocumentDiscount); } }
        public double TotalToProcessInclAfterDocumentDiscountForeign { get { return sum(d => d.TotalToProcessInclAfterDocumentDiscountForeign); } }

        public double TotalOutstandingExcl { get { return sum(d => d.TotalOutstandingExcl); } }
        public double TotalOutstandingExclForeign { get { return sum(d => d.TotalOutstandingExclForeign); } }
        public double TotalOutstandingExclAfterDocumentDiscount { get { return sum(d => d.TotalOutstandingExclAfterDocumentDiscount); } }
        public double TotalOutstandingExclAfterDocumentDiscountForeign { get { return sum(d => d.TotalOutstandingExclAfterDocumentDiscountForeign); } }
        public double TotalOutstandingTax { get { return sum(d => d.TotalOutstandingTax); } }
        public double TotalOutstandingTaxForeign { get { return sum(d => d.TotalOutstandingTaxForeign); } }
        public double TotalOutstandingTaxAfterDocumentDiscount { get { return sum(d => d.TotalOutstandingTaxAfterDocumentDiscount); } }
        public double TotalOutstandingTaxAfterDocumentDiscountForeign { get { return sum(d => d.TotalOutstandingTaxAfterDocumentDiscountForeign); } }

        public double TotalLastProcessExcl { get { return sum(d => d.TotalLastProcessExcl); } }
        public double TotalLastProcessExclForeign { get { return sum(d => d.TotalLastProcessExclForeign); } }
        public double TotalLastProcessTax { get { return sum(d => d.TotalLastProcessTax); } }
        public double TotalLastProcessTaxForeign { get { return sum(d => d.TotalLastProcessTaxForeign); } }

        public double TotalAdditionalCost { get { return sum(d => d.TotalAdditionalCost); } }
        internal double TotalDiscountAdjustment { get { return Utils.CurrencyRound(sum(d => d.DiscountAdjustment)); } }
        internal double TotalDiscountAdjustmentForeign { get { return Utils.CurrencyRound(sum(d => d.DiscountAdjustmentForeign)); } }
    }
}
