using System;

using SyreTra.Internal;

namespace SyreTra
{
	/// <summary>
	/// SalesDocumentBase is the base class of the sales invoice, credit note and sales order.
	/// </summary>
	/// <remarks>
	/// This class is used to process the detail lines of the three document types from a common codebase.
	/// SalesDocumentBase defines the rounding options and references the sales opportunity.
	/// </remarks>
	public abstract class SalesDocumentBase : OrderBase
	{
		/// <summary>The sales representative.</summary>
		protected SalesRepresentative salesRep;
		/// <summary>Creates a new <see cref="SalesDocumentBase"/> object.</summary>
		/// <remarks>
		/// The rounding defaults are applied.
		/// </remarks>
		protected internal SalesDocumentBase()
		{
			// Rounding is on by default only when the AR defaults enable it and do not restrict it
			// to point-of-sale documents.
			@record.bInvRounding = Defaults.ARDefaults.bUseRounding && !Defaults.ARDefaults.bRoundPOSOnly;
		}

		/// <summary>Creates an instance of the class and loads the record with the specified identifier.</summary>
		/// <param name="id">The identifier.</param>
		protected internal SalesDocumentBase(long id) : base(id) { }

		/// <summary>Creates a new instance of the class with the given order number.</summary>
		protected internal SalesDocumentBase(string orderNumber, DocumentType documentType) : base(orderNumber, documentType) { }

		#region Account
		/// <summary>Gets or sets the <see cref="Customer">customer account</see> to process sales against.</summary>
		public Customer Customer
		{
			get
			{
				// Returns null rather than throwing when the account is not a Customer, since the
				// cast uses "as".
				if (Account == null)
					return null;
				else
					return Account as Customer;
			}
			set { Account = value; }
		}
		#endregion

		#region Reps

		/// <summary>Gets or sets the <see cref="SalesRepresentative">sales representative</see> for the document.</summary>
		/// <remarks>
		/// Unless representatives are posted per line, setting the representative also applies it to the unprocessed detail lines.
		/// </remarks>
		public SalesRepresentative Representative
		{
			get
			{
				// Loaded lazily from DocRepID; an ID of zero or less leaves the representative
				// null.
				if (salesRep == null)
					if (record.DocRepID > 0)
						salesRep = new SalesRepresentative(record.DocRepID);
				return salesRep;
			}
			set
			{
				salesRep = value;
				if (value == null)
					record.DocRepID = 0;
				else
				{
					// DocRepID is set before cascading so the lines receive the new
					// representative.
					record.DocRepID = salesRep.ID;
					//per transaction POSTING
					if (!Defaults.STDefaults.bPostRepPerLine)
						cascadeRepresentative();
				}
			}
		}
		#endregion

		#region Opportunity

		/// <summary>Gets or sets the sales opportunity linked to the document.</summary>
		/// <exception cref="EvolutionException">
		/// If a sales opportunity of a prospective customer is set on a sales order.
		/// </exception>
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
				RejectUnsaved(value);
				if (value == null)
					record.iOpportunityID = 0;
				else
				{
					if (GetType() == typeof(SalesOrder) && value.IsProspectiveCustomer)
						throw new EvolutionException("A sales opportunity to a prospective client can only be added to a sales order quote.");

					record.iOpportunityID = value.ID;
				}
				salesOpp = value;
			}
		}
		#endregion

		#region ActiveSalesOpportunity

		/// <summary>
		/// Active attribute would always be false, if the opportunity was created from the sales document due to the opportunity
		/// getting added to the diary with the date as the document date. Setting the value explicitly true ensures that the
		/// opportunity gets created as active in the diary.
		/// </summary>
		/// <remarks>
		/// Default value is false.
		/// </remarks>
		public bool ActiveSalesOpportunity
		{
			get
			{
				return activeSalesOpp;
			}
			set
			{
				activeSalesOpp = value;
			}
		}
		#endregion

		#region RepresentativeID
		/// <summary>Gets or sets the identifier of the representative for this document.</summary>
		public int RepresentativeID
		{
			get { return record.DocRepID; }
			set
			{
				// Assigning the current ID again is a no-op, so the cached representative and the
				// lines stay untouched.
				if (record.DocRepID != value)
				{
					// Clearing the cache makes the Representative getter reload from the new ID.
					salesRep = null;
					// DocRepID is set before cascading so the lines receive the new
					// representative.
					record.DocRepID = value;
					//per transaction POSTING
					if (!Defaults.STDefaults.bPostRepPerLine)
						cascadeRepresentative();
				}
			}
		}
		#endregion

		#region Misc
		/// <summary>Apply this representative to all the unprocessed (processed quantity is zero) detail lines.</summary>
		/// <remarks>
		/// Only the <see cref="OrderBase.Detail">detail lines</see> that have not been processed are changed.
		/// </remarks>
		protected internal void cascadeRepresentative()
		{
			// Lines with a nonzero processed quantity keep their representative, because they have
			// already been posted.
			foreach (OrderDetail od in Detail)
				if ( od.Processed == 0 )//per transaction posting
					od.Representative = Representative;
		}
		#endregion

		#region Document Gross Total Rounding

		/// <summary>
		/// Returns the amount to add to docTotal so that its fractional part becomes a multiple of
		/// denom; rndOpt is cast to DocumentTotalRoundingStrategy, and an unknown value returns
		/// -docTotal.
		/// </summary>
		public double CalcRounding(double docTotal, double denom, int rndOpt)
		{
			// A zero denomination means no rounding, which also avoids a division by zero below.
			if (denom == 0)
				return 0;

			double intDocTotal = Math.Truncate(docTotal);
			double dblFraction = (double)((decimal)docTotal - Math.Truncate((decimal)docTotal));
			// Example: docTotal 123.47 with denom 0.05 gives fraction 0.47, round-down 0.45 and
			// round-up 0.50.
			double RndQtyR = (double)(Math.Truncate((decimal)dblFraction / (decimal)denom) * (decimal)denom); //losing decimals precision affects Document Total Rounding calculation.
			// When the fraction is already a multiple, up and down are equal, so Up adds nothing.
			double RndQty2 = (!(RndQtyR.Equals(dblFraction))) ? RndQtyR + denom : RndQtyR;
			double dblDocTotalRounding = 0;
			switch ((DocumentTotalRoundingStrategy)rndOpt)
			{
				case DocumentTotalRoundingStrategy.Up:
					dblDocTotalRounding = (intDocTotal + RndQty2);
					break;

				case DocumentTotalRoundingStrategy.Down:
					dblDocTotalRounding = (intDocTotal + RndQtyR);
					break;

				case DocumentTotalRoundingStrategy.Nearest:
					// Example: 0.47 + 0.025 = 0.495, which is below 0.50, so Nearest goes down and
					// returns -0.02.
					if (((dblFraction + denom / 2) >= RndQty2))
						dblDocTotalRounding = (intDocTotal + RndQty2);
					else
						dblDocTotalRounding = (intDocTotal + RndQtyR);
					break;
			}
			// Returns a signed adjustment, not the rounded total.
			return (dblDocTotalRounding - docTotal);
		}
		#endregion
	}
}
