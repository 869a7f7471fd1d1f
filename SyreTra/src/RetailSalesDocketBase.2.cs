using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;

using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Base class for retail sales dockets.
	/// </summary>
	public abstract class RetailSalesDocketBase : RetailDocketBase
	{
		protected SalesRepresentative salesRep;

		protected internal RetailSalesDocketBase()
		{
			// Rounding is on for new dockets only when rounding is enabled and not restricted to
			// POS; loaded dockets keep their stored flag.
			@record.bInvRounding = Defaults.ARDefaults.bUseRounding && !Defaults.ARDefaults.bRoundPOSOnly;
		}
		
		/// <summary>
		/// Loads an existing sales order object from the database.
		/// </summary>
		/// <param name="id">The system ID of the order to retrieve.</param>
		protected internal RetailSalesDocketBase(long id) : base(id) {}

		/// <summary>
		/// Loads an existing sales order object from the database.
		/// </summary>
		/// <param name="invNumber">The number of the order to retrieve.</param>
		protected internal RetailSalesDocketBase(string invNumber, DocumentType documentType, RetailDocumentType retailDocumentType) : 
			base(invNumber, documentType, retailDocumentType) {}

		/// <summary>
		/// The customer who has been / will be invoiced for this order.
		/// Analogous to the Account property.
		/// </summary>
		public Customer Customer
		{
			get 
			{
				if (this.Account == null)
					return null;
				// Returns null when the account is not a Customer.
				return this.Account as Customer;
			}

			set { this.Account = value; }
		}

		/// <summary>
		/// The <see cref="SalesRepresentative"/> associated with the order.
		/// </summary>
		public SalesRepresentative Representative
		{
			get 
			{
				// The representative is loaded lazily from DocRepID and cached until
				// RepresentativeID changes.
				if ((salesRep == null) && (@record.DocRepID > 0))
				{
					salesRep = new SalesRepresentative(@record.DocRepID);
				}
				return salesRep;
			}

			set
			{
				salesRep = value;
				if (value == null) 
				{
					@record.DocRepID = 0;
				}
				else
				{
					@record.DocRepID = salesRep.ID;

					// Unless reps are posted per line, a new document rep is copied to lines.
					if (!Defaults.STDefaults.bPostRepPerLine)
						cascadeRepresentative();
				}
			}
		}

		/// <summary>
		/// The identifier of the <see cref="SalesRepresentative"/> associated with the order.
		/// </summary>
		/// <remarks>This member is analogous to Representative, however is accessed differently.
		/// Also notice that this member does not use a SalesRepresentative object to retrieve the
		/// information falling back to the sales representative object only when additional data
		/// is required.
		/// </remarks>
		public int RepresentativeID
		{
			get { return @record.DocRepID; }
			set 
			{
				// Setting the same ID does nothing; a new ID drops the cached object so the getter
				// reloads it.
				if (@record.DocRepID != value)
				{
					salesRep = null;
					@record.DocRepID = value;

					if (!Defaults.STDefaults.bPostRepPerLine)
						cascadeRepresentative();
				}
			}
		}

		protected internal void cascadeRepresentative()
		{
			foreach (RetailDocketDetail i in this.Detail)
			{
				// Lines with any processed quantity keep their existing representative.
				if (i.Processed == 0d)
					i.Representative = this.Representative;
			}
		}

		/// <summary>
		/// Returns the amount to add to docTotal so it lands on a multiple of denom; zero denom or
		/// an exact multiple gives 0. Example: total 10.37, denom 0.05: lower 10.35, upper 10.40;
		/// Up gives 0.03, Down -0.02, Nearest 0.03 since 0.02 &gt;= 0.03 is false? no, 0.02 &lt;
		/// 0.03 so Nearest gives -0.02.
		/// </summary>
		public double CalcRounding(double docTotal, double denom, int rndOpt) 
		{
			double rnd = 0d;
			double dblActualRemainder;
			double dblCalcRemainder;

			if (denom == 0d) 
				return 0d;

			// Determine how much 'off' the dLineTotal is.
			dblActualRemainder = (double)(Math.Truncate((decimal)docTotal/(decimal)denom)*(decimal)denom);
			
			dblCalcRemainder = dblActualRemainder;
			
			if (dblActualRemainder == docTotal) 
				return 0d;

			// Increment to add/subtract from final number.
			dblCalcRemainder = dblActualRemainder + denom;

			switch ((DocumentTotalRoundingStrategy) rndOpt) 
			{
				case DocumentTotalRoundingStrategy.Up:
					rnd = dblCalcRemainder;
					break;
				
				case DocumentTotalRoundingStrategy.Down:
					rnd = dblActualRemainder;
					break;
				
				case DocumentTotalRoundingStrategy.Nearest:
					// A tie goes upward, e.g. 10.375 with denom 0.05 rounds to 10.40.
					if ((docTotal - dblActualRemainder) >= 
						(dblCalcRemainder - docTotal)) 
					{
						rnd = dblCalcRemainder;
					} 
					else 
					{
						rnd = dblActualRemainder;
					}
					break;
			}     
            
			// An unknown strategy leaves rnd at 0, so the result is -docTotal.
			return (rnd - docTotal);

		} // CalcRounding()
						
	} // class RetailSalesDocketBase
} // Evolution
