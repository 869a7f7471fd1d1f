/*
 * Models a retail quotation docket. The constructors either start a new docket as a Quote in Quote
 * state or load an existing quote by number. BeforeSave acts only on dockets still in Quote state
 * and, on their first save, stamps the order number and fills in a quote number. Find and List
 * query quotes using fixed DocType and DocState filters plus optional caller criteria.
 * ConvertToInvoice turns the same instance into an unprocessed invoice.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal;
using SyreTra.Internal.SqlQueryBuilder;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    class RetailQuotationDocket : RetailSalesDocket
    {
        const string QUOTE_NO = "{auto}";

        internal RetailQuotationDocket()
        {
            retailDocumentType = RetailDocumentType.Quote;
            this.State = DocumentState.Quote;
        }

        internal RetailQuotationDocket(int id)
            : base(id)
        {
        }

        internal RetailQuotationDocket(string quoteReference)
        {
            // The quote must match on document type, number and Quote state; a negative id means
            // no match and raises an exception.
            long id = OrderBase.Find(
            Condition.And(
                Condition.Equals(
                        "DocType",
                        DocumentType.RetailQuotation),
            Condition.Equals(
                        "InvNumber",
                        quoteReference),
            Condition.Equals(
                        "DocState",
                        DocumentState.Quote))
          );
            if (id < 0)
                throw new EvolutionException("Retail quotation '{0}' could not be found.", quoteReference);
            this._Get(id);
        }

        public string QuoteNo
        {
            get { return this.record.InvNumber; }
            set { this.record.InvNumber = value; }
        }

        #region RetailSalesDocket Members

        protected internal override void BeforeSave()
        {
            //Normal saving
            if (this.State != DocumentState.Quote)
                return;

            if (this.IsSaved)
            {
                if (this.State != DocumentState.Quote)
                    throw new EvolutionException("A quotation cannot be saved once converted.");
            }
            else
            {
                State = DocumentState.Quote;

                // Every first save overwrites OrderNum with the marker constant, whatever was set
                // before.
                this.record.OrderNum = QUOTE_NO;
                // A caller-supplied number is kept; only an empty one is drawn from the till, and
                // if the till also yields nothing the save fails.
                if (string.IsNullOrEmpty(this.record.InvNumber))
                {
                    this.record.InvNumber = RetailTill.GetNextDocketNumber(this.Till, RetailTransactions.Quote);

                }

                if (string.IsNullOrEmpty(this.record.InvNumber))
                    throw new EvolutionException("A quote number must be supplied, or else automatic quote numbering must be enabled.");

            }

        }

        #endregion
        public static long Find(string criteria)
        {
            // criteria must not be null; an empty string adds nothing, otherwise "X = 1" becomes
            // "... and X = 1".
            return OrderBase.Find(
                    string.Format("DocType = {0} and DocState = 2 {1}",//not archived
                        (int)DocumentType.RetailQuotation,
                        (criteria.Length == 0
                        ? string.Empty
                        : ("and " + criteria))
                    )
                );


        }

        public static DataTable List(string criteria)
        {
            // Left joins keep quotes that have no matching customer or prospect row.
            return Database.DBInvNum.List(

                "left join client customer "
                + "on AccountID = customer.dclink "
                + "left join _rtblProspect prospect "
                + "ON iProspectID = prospect.IDProspect "
            ,
            "DocType = 9 and DocState = 2 "//Quote and not archived
                + (criteria.Length == 0
                    ? string.Empty
                    : ("and " + criteria))
            );


        }

        /// <summary>
        /// The same object is returned as an unprocessed sales invoice after the prospect link and
        /// the OrderNum and QuoteNo values are cleared; no invoice number is assigned here.
        /// </summary>
        public RetailSalesDocket ConvertToInvoice()
        {
            // Changes are in memory only; once State leaves Quote, BeforeSave returns early on the
            // next save.
            State = DocumentState.Unprocessed;
            retailDocumentType = RetailDocumentType.Invoice;
            this.record.iProspectID = 0;
            this.prospect = null;
            // The chained assignment empties QuoteNo, and so InvNumber, and then OrderNum.
            this.record.OrderNum = this.QuoteNo = string.Empty;

            return this;

        }
    }
}
