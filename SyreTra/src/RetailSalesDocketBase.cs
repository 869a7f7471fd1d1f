/*
 * Serves as the base for retail sales dockets. It turns on invoice rounding for new documents from
 * the receivables defaults and exposes the docket's account as a customer. It also keeps the
 * document representative in step with the lines and computes the adjustment that rounds a total
 * to a denomination. The representative is cached in salesRep and backed by record.DocRepID.
 * Unless the stock defaults post reps per line, setting it pushes it down to unprocessed lines
 * through cascadeRepresentative.
 */
using System;

using SyreTra.Internal.Database;

namespace SyreTra
{
	public abstract class RetailSalesDocketBase : RetailDocketBase
	{
		protected SalesRepresentative salesRep;

		/// <summary>
		/// Used by descendants to create new documents.
		/// </summary>
		protected internal RetailSalesDocketBase()
		{
			// Invoice rounding is on for a new docket only when rounding is enabled and is not
			// limited to POS documents.
			record.bInvRounding = Defaults.ARDefaults.bUseRounding && !Defaults.ARDefaults.bRoundPOSOnly;
		}

		/// <summary>
		/// Used by descendants to load documents.
		/// </summary>
		/// <param name="id">A valid retail docket idenfier</param>
		protected internal RetailSalesDocketBase(long id) : base(id) {}

		/// <summary>
		/// Used by descendants to load documents.
		/// </summary>
		/// <param name="invNumber">A sales document number</param>
		/// <param name="documentType">The type of document to load. Will be searched for, in order of 'normal', followed by 'backorder', followed by 'quote'.</param>
		protected internal RetailSalesDocketBase(string invNumber, DocumentType documentType, RetailDocumentType retailDocumentType) : base(invNumber, documentType, retailDocumentType) {}
		
		#region Public members
		/// <summary>
		/// Get a customer.
		/// If the account is not a customer, null will be returned. 
		/// </summary>
		public Customer Customer
		{
			get
			{
				if (Account == null)
					return null;
				else
					return Account as Customer;
			}
			set
			{
				Account = value;
			}
		}

		/// <summary>
		/// Get/Set sales representative.
		/// </summary>
		public SalesRepresentative Representative
		{
			get 
			{ 
				// Loaded on first read from DocRepID and cached; an ID of 0 or less leaves the
				// result null.
				if (salesRep == null)
				{		
					if (record.DocRepID > 0)
						salesRep = new SalesRepresentative(record.DocRepID);
				}
				return salesRep;
			}
      
      set 
      {
        // salesRep is assigned before cascading, so cascadeRepresentative, which reads
        // Representative, passes the new value to the lines.
        salesRep = value;
        if (value == null)
        {
          record.DocRepID = 0; 
        }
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
    /// <summary>
		/// Get/Set sales representative ID.
		/// </summary>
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
				  // Clearing the cache makes the next Representative read load the rep for the new
				  // ID.
				  salesRep = null;
                  record.DocRepID = value;
                  if (!Defaults.STDefaults.bPostRepPerLine)
                  {
                      cascadeRepresentative();
                  }
                }
        }
    }

    /// <summary>
		/// Set the representative on all lines which don't have one, based on the document representative.
		/// </summary>
		protected internal void cascadeRepresentative()
    {
      foreach (RetailDocketDetail line in Detail)
      {
        // Only lines whose Processed value is 0 are changed, and any representative they already
        // hold is overwritten.
        if (line.Processed == 0)
          line.Representative = Representative;
      }
    }

    /// <summary>
    /// Returns the amount to add to docTotal so that it lands on a multiple of denom; rndOpt is
    /// cast to DocumentTotalRoundingStrategy. For 10.37 with denom 0.05, RoundedValue is 10.35 and
    /// UpperBoundary is 10.40, so Up returns 0.03, Down returns -0.02 and Nearest returns -0.02,
    /// since 0.02 is less than 0.03. An exact tie goes up.
    /// </summary>
    public double CalcRounding(double docTotal, double denom, int rndOpt)
    {
      double RoundAdj = 0;

      if (denom == 0)
        return 0;

      // Math.Truncate cuts toward zero, so for a negative total such as -10.37, RoundedValue is
      // -10.35 and UpperBoundary is -10.30.
      double RoundedValue = (double)(Math.Truncate((decimal)docTotal / (decimal)denom) * (decimal)denom);

      double UpperBoundary = RoundedValue;

      if (RoundedValue == docTotal) return 0;

      UpperBoundary = RoundedValue + denom;

      switch ((DocumentTotalRoundingStrategy)rndOpt)
      {
          case (DocumentTotalRoundingStrategy.Up):
              RoundAdj = UpperBoundary;
              break;
          case (DocumentTotalRoundingStrategy.Down):
              RoundAdj = RoundedValue;
              break;
          case (DocumentTotalRoundingStrategy.Nearest):
              if (docTotal - RoundedValue >= UpperBoundary - docTotal)
                  RoundAdj = UpperBoundary;
              else
                  RoundAdj = RoundedValue;
              break;
      }

      return RoundAdj - docTotal;
    }
    #endregion
  }
}
