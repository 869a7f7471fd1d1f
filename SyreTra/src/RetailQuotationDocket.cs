/*
 * Treats a retail quote as a sales docket marked by the Quote document state, loaded by ID or
 * found by quote number. On its first save it takes a number from the till's quote sequence when
 * none is given, and ConvertToInvoice turns the same object into a sale by changing its state and
 * clearing its prospect and reference fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    internal class RetailQuotationDocket : RetailSalesDocket
    {
        private const String QUOTE_NO = "";

        /// <summary>
        /// Default Constructor
        /// </summary>
        internal RetailQuotationDocket()
        {
            retailDocumentType = RetailDocumentType.Quote;

            this.State = DocumentState.Quote;
        }

        internal RetailQuotationDocket(int id)
            : base(id)
        {
        }

        /// <summary>
        /// Retrieves a quote by quote number
        /// </summary>
        internal RetailQuotationDocket(String quoteReference)
        {
            // Type, number and Quote state must all match, so a converted quote is not found by
            // its old number; a negative result means no match.
            long quoteID = OrderBase.Find(SyreTra.Internal.SqlQueryBuilder.Condition.And(SyreTra.Internal.SqlQueryBuilder.Condition.Equals("DocType", (int)DocumentType.RetailDocket),
                SyreTra.Internal.SqlQueryBuilder.Condition.Equals("InvNumber", quoteReference),
                 SyreTra.Internal.SqlQueryBuilder.Condition.Equals("DocState", (int)DocumentState.Quote)));
            if (quoteID < 0)
                throw new EvolutionException("Retail quotation '{0}' could not be found.", quoteReference);
            _Get(quoteID);
        }

        /// <summary>
        /// The quote number
        /// </summary>
        public string QuoteNo
        {
            get
            {
                return record.InvNumber;
            }
            set
            {
                record.InvNumber = value;
            }
        }

        /// <summary>
        /// Ensures that the quote is saved as a quote and has a quote number.
        /// </summary>
        protected internal override void BeforeSave()
        {
            // Documents no longer in Quote state skip this hook entirely, so only the unsaved
            // branch below does any work.
            if (this.State != DocumentState.Quote) return;

            if (this.IsSaved)
            {
                if (this.State != DocumentState.Quote)
                    throw new EvolutionException("A quotation cannot be saved once converted.");
            }
            else
            {
                this.State = DocumentState.Quote;
                record.OrderNum = QUOTE_NO;

                // A number is drawn from the till's quote sequence only when none was set; if the
                // till returns none either, the save is stopped.
                if (String.IsNullOrEmpty(record.InvNumber))
                    record.InvNumber = SyreTra.RetailTill.GetNextDocketNumber(Till, RetailTransactions.Quote);

                if (String.IsNullOrEmpty(record.InvNumber))
                    throw new EvolutionException("A quote number must be supplied, or else automatic quote numbering must be enabled.");
            }
        }

        /// <summary>
        /// Multiple Document Interface - required to list Quotes as well as other type of invoices
        /// </summary>
        public static long Find(string criteria)
        {
            // The caller's criteria are joined with "and" only when non-empty; a null criteria
            // throws on Length.
            return OrderBase.Find(string.Format("DocType = {0} and DocState = 2 ", (int)DocumentType.RetailDocket) + (criteria.Length == 0 ? string.Empty : "and " + criteria));
        }

        /// <summary>
        /// Multiple Document Interface - required to list Quotes as well as other type of invoices
        /// </summary>
        public static DataTable List(string criteria)
        {
            // Left joins keep quotes that have no matching customer or prospect row.
            return SyreTra.Internal.Database.DBInvNum.List("left join client customer on AccountID = customer.dclink left join _rtblProspect prospect ON iProspectID = prospect.IDProspect ",
                string.Format("DocType = {0} and DocState = 2 ", (int)DocumentType.RetailDocket) + (criteria.Length == 0 ? string.Empty : "and " + criteria));
        }

        public RetailSalesDocket ConvertToInvoice()
        {
            // Changes this object rather than making a new one: it becomes an unprocessed sales
            // invoice, the prospect link and cached prospect are cleared, and both the quote number
            // and OrderNum are blanked. Once the state is no longer Quote, BeforeSave here assigns
            // no number.
            this.State = DocumentState.Unprocessed;
            retailDocumentType = RetailDocumentType.Invoice;

            record.iProspectID = 0;
            prospect = null;
            record.OrderNum = QuoteNo = string.Empty;
            return this;
        }
    }
}
