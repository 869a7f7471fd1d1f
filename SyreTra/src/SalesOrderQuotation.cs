/*
 * Treats a sales order as a quotation while it is in the Quote state, marking it with the order
 * number "Quote" and keeping the quote number in InvNumber. Quotes can be looked up by reference
 * or listed with their customer or prospect joined. BeforeSave prepares a new quote: it sets the
 * marker, checks that any prospect or opportunity fits, and assigns the next document number.
 * ConvertToOrder turns the same instance into an unprocessed order. After that BeforeSave exits
 * early, so the quote steps are skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SyreTra.Internal.Database;
using System.Runtime.InteropServices;
using SyreTra.Internal;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class SalesOrderQuotation : SalesOrder
    {
        private const string QUOTE_ORDER_NO = "Quote";


        public SalesOrderQuotation()
            : base()
        {
            State = DocumentState.Quote;
        }

        public SalesOrderQuotation(long id)
            : base(id)
        {
        }

        public SalesOrderQuotation(string quoteReference)
        {
            // A quote must match all three conditions: the order number marker, the reference as
            // its document number, and the Quote state. A negative id means no match and throws.
            long id = OrderBase.Find(SqlQueryBuilder.Condition.And(
                SqlQueryBuilder.Condition.Equals("OrderNum", QUOTE_ORDER_NO),
                SqlQueryBuilder.Condition.Equals("InvNumber", quoteReference),
                SqlQueryBuilder.Condition.Equals("DocState", (int)DocumentState.Quote)));
            if (id < 0)
                throw new EvolutionException("Quotation '{0}' could not be found.", quoteReference);

            _Get(id);
        }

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

        internal bool OrderFromQuote
        {
            get { return orderFromQuote; }
            set { orderFromQuote = value; }
        }

        protected internal override void BeforeSave()
        {
            // Documents not in the Quote state, including converted ones, skip every step below.
            if (State != DocumentState.Quote) return;

            if (IsSaved)
            {
                if (State != DocumentState.Quote)
                    throw new EvolutionException("A quotation cannot be saved once converted.");
            }
            else
            {
                State = DocumentState.Quote;
                record.OrderNum = QUOTE_ORDER_NO;

                // A prospect quote must carry a sales opportunity, and any opportunity must pass
                // IsValidSalesOppotunity. The error names the customer when there is an account
                // and the prospect otherwise.
                if (this.Prospect != null && SalesOpportunity == null)
                {
                    throw new EvolutionException(String.Format("No sales opportunity specified for prospect : '{0}'.", this.Prospect.CompanyName));
                }
                if (SalesOpportunity != null)
                {
                    if (!IsValidSalesOppotunity(SalesOpportunity))
                    {
                        if (Account != null)
                            throw new EvolutionException(String.Format("Sales opportunity : '{0}' not linked to customer : '{1}'.", SalesOpportunity.Reference, Account.Code));
                        else
                            throw new EvolutionException(String.Format("Sales opportunity : '{0}' not linked to prospect : '{1}'.", SalesOpportunity.Reference, (this.Prospect != null) ? this.Prospect.CompanyName : string.Empty));
                    }
                }

                // A supplied number is kept. Otherwise the next number comes from the defaults,
                // and an empty result throws.
                if (String.IsNullOrEmpty(record.InvNumber))
                    record.InvNumber = Defaults.GetNextInvDocNo(Type, State);
                if (String.IsNullOrEmpty(record.InvNumber))
                    throw new EvolutionException("A quote number must be supplied, or else automatic quote numbering must be enabled.");
            }
        }

        public static long Find(string criteria)
        {
            // criteria must not be null, because its Length is read. An empty string adds no extra
            // condition.
            return OrderBase.Find(string.Format("DocType = {0} and DocState = 2 ", (int)DocumentType.SalesOrder) + ((criteria.Length == 0) ? string.Empty : "and " + criteria));
        }

        public static DataTable List(string criteria)
        {
            // Joins the customer and prospect tables so each row carries the details of either
            // kind of account.
            return DBInvNum.List("left join client customer on AccountID = customer.dclink left join _rtblProspect prospect ON iProspectID = prospect.IDProspect ", "DocType = 4 and DocState = 2 " + ((criteria.Length == 0) ? string.Empty : "and " + criteria));
        }

        public SalesOrder ConvertToOrder()
        {
            // Changes this instance in place and returns it. The prospect link, the order number
            // marker and the quote number are all cleared, so saving assigns order numbering
            // afresh.
            State = DocumentState.Unprocessed;
            record.iProspectID = 0;
            prospect = null;
            record.OrderNum = QuoteNo = String.Empty;
            // Resets each detail line's initial quantity through resetInitQty before the order is
            // flagged as coming from a quote.
            ResetInitOrderQty();
            this.OrderFromQuote = true;
            return this;
        }

        private void ResetInitOrderQty()
        {
            foreach (OrderDetail detail in this.Detail)
                detail.resetInitQty();
        }
    }


}
