/*
 * Shared base for sales documents, built on OrderBase. It exposes the account as a Customer and
 * manages the document representative. Unless representatives are posted per line, a new
 * representative is copied to every unprocessed detail line. It also links sales opportunities and
 * works out how much document-total rounding changes a total. The default constructor turns
 * rounding on from the receivables defaults.
 */
using System;
using SyreTra.Internal.Database;

namespace SyreTra
{
    public abstract class SalesDocumentBase: OrderBase
    {
        protected SalesRepresentative salesRep;

        protected internal SalesDocumentBase()
            : base()
        {
            // Rounding is on only when it is enabled in the defaults and not limited to
            // point-of-sale documents.
            record.bInvRounding = Defaults.ARDefaults.bUseRounding && !Defaults.ARDefaults.bRoundPOSOnly;
        }

        protected internal SalesDocumentBase(long id)
            : base(id)
        {

        }

        protected internal SalesDocumentBase(string orderNumber, DocumentType documentType)
            : base(orderNumber, documentType)
        {
        }

        public Customer Customer
        {
            get
            {
                if (Account == null)
                    return null;
                // The as-cast gives null when the account exists but is not a Customer.
                return Account as Customer;
            }
            set
            {
                Account = value;
            }
        }

        public SalesRepresentative Representative
        {
            get
            {
                if (salesRep == null)
                {
                    if (record.DocRepID > 0)
                        salesRep = new SalesRepresentative(record.DocRepID);
                }
                return salesRep;
            }
            set
            {
                // Clearing to null only zeroes the id and does not touch the lines. A non-null rep
                // is copied to unprocessed lines unless rep-per-line posting is enabled.
                salesRep = value;
                if (value == null)
                    record.DocRepID = 0;
                else
                {
                    record.DocRepID = salesRep.ID;
                    if (!Defaults.STDefaults.bPostRepPerLine)
                    {
                        cascadeRepresentative();
                    }
                }
            }
        }

        public Opportunity SalesOpportunity
        {
            get
            {

                if (salesOpp == null)
                    if (record.iOpportunityID > 0)
                        salesOpp = new Opportunity(record.iOpportunityID);
                return salesOpp;
            }
            set
            {
                // The value goes through RecordBase.RejectUnsaved before any id is read.
                RecordBase.RejectUnsaved(value);
                if (value == null)
                    record.iOpportunityID = 0;
                else
                {
                    // The test uses the exact runtime type, so it applies to a plain SalesOrder
                    // and not to subclasses such as SalesOrderQuotation.
                    if (GetType() == typeof(SalesOrder) && value.IsProspectiveCustomer)
                        throw new EvolutionException("A sales opportunity to a prospective client can only be added to a sales order quote.");
                    record.iOpportunityID = value.ID;
                }
                salesOpp = value;
            }
        }

        public bool ActiveSalesOpportunity
        {
            get { return this.activeSalesOpp; }
            set { this.activeSalesOpp = value; }
        }

        public int RepresentativeID
        {
            get
            {
                return record.DocRepID;
            }
            set
            {
                if (record.DocRepID != value)
                {
                    // Clearing the cache makes cascadeRepresentative's Representative read load
                    // the new id. Setting 0 copies null onto the unprocessed lines.
                    this.salesRep = null;
                    record.DocRepID = value;
                    if (!Defaults.STDefaults.bPostRepPerLine)
                    {
                        cascadeRepresentative();
                    }
                }
            }
        }

        protected internal void cascadeRepresentative()
        {
            foreach (OrderDetail detail in this.Detail)
            {
                // Lines with a nonzero Processed value keep their representative.
                if (detail.Processed == 0)
                    detail.Representative = this.Representative;
            }
        }

        /// <summary>
        /// Calculates the document total post rounding.
        /// </summary>
        /// <param name="docTotal">Document total</param>
        /// <param name="rndOpt">Rounding option</param>
        /// <returns>amount the document total is rounded by (negative if down, positive if up, zero if none)</returns>
        public double CalcRounding(double docTotal, double denom, int rndOpt)
        {
            // A zero denomination means no rounding, so the adjustment is 0.
            if (denom == 0)
                return 0;

            double docFloorTotal,
                docRemainder,
                docFloorRemainder,
                docTargetRemainderAmt,
                docRoundedTotal = 0;

            // The whole and fractional parts are split, and the fraction is snapped down to a
            // multiple of denom. The next multiple up is the target unless the fraction is already
            // exact.
            docFloorTotal = Math.Truncate(docTotal);
            docRemainder = (double)((decimal)docTotal - Math.Truncate((decimal)docTotal));
            docFloorRemainder = (double)(Math.Truncate((decimal)docRemainder / (decimal)denom) * (decimal)denom);
            if (!docFloorRemainder.Equals(docRemainder))
                docTargetRemainderAmt = docFloorRemainder + denom;
            else
                docTargetRemainderAmt = docFloorRemainder;

            // Worked example: 12.37 with denom 0.05. The fraction 0.37 floors to 0.35 and targets
            // 0.40. Up gives 12.40, returning +0.03. Down gives 12.35, returning -0.02. Nearest
            // tests 0.37 + 0.025 against 0.40, and because that falls short it rounds down to
            // 12.35.
            switch ((DocumentTotalRoundingStrategy)rndOpt)
            {
                case DocumentTotalRoundingStrategy.Up:
                    docRoundedTotal = docFloorTotal + docTargetRemainderAmt;
                    break;
                case DocumentTotalRoundingStrategy.Down:
                    docRoundedTotal = docFloorTotal + docFloorRemainder;
                    break;
                case DocumentTotalRoundingStrategy.Nearest:
                    if ((docRemainder + denom / 2) >= docTargetRemainderAmt)
                        docRoundedTotal = docFloorTotal + docTargetRemainderAmt;
                    else
                        docRoundedTotal = docFloorTotal + docFloorRemainder;
                    break;
            }

            // Returns the adjustment, not the rounded total.
            return docRoundedTotal - docTotal;
        }
    }
}
