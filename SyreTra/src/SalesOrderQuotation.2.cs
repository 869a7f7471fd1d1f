using System;
using System.Data;

using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>Represents a sales quotation on an order.</summary>
	/// <remarks>
	/// <para>
	/// <b>SalesOrderQuotation</b> objects are essentially <see cref="SalesOrder">sales orders</see> that can be converted into a <see cref="SalesOrder">sales order</see>.
	/// A quote is created by setting its <see cref="State"/> property to <see cref="DocumentState.Quote"/> prior to saving.
	/// The quote-specific <see cref="QuoteNo"/> property has to be filled out or use the automatic numbering from the AR module.
	/// </para>
	/// <para>
	/// The target state of the conversion is <see cref="DocumentState.Unprocessed"/>.
	/// </para>
	/// </remarks>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class SalesOrderQuotation : SalesOrder
	{
		private const string QUOTE_ORDER_NO = "Quote";

		/// <summary>Initializes an instance.</summary>
		public SalesOrderQuotation()
		{
			State = DocumentState.Quote;
		}

		/// <summary>Initializes a quote as referenced by the <paramref name="id">supplied identifier</paramref>.</summary>
		public SalesOrderQuotation(long id) : base(id) { }

		/// <summary>Initializes a quote as referenced by the <paramref name="quoteReference">quote number</paramref>.</summary>
		public SalesOrderQuotation(string quoteReference)
		{
			// Quotes are stored with OrderNum set to the literal "Quote" and the quote number in
			// InvNumber, so all three conditions identify a quote.
			var id = OrderBase.Find(SqlQueryBuilder.Condition.And(SqlQueryBuilder.Condition.Equals("OrderNum", QUOTE_ORDER_NO), SqlQueryBuilder.Condition.Equals("InvNumber", quoteReference), SqlQueryBuilder.Condition.Equals("DocState", (int)DocumentState.Quote)));
			// Find returns a negative value when nothing matches.
			if (id < 0) throw new EvolutionException("Quotation '{0}' could not be found.", quoteReference);
			_Get(id);
		}
		/// <summary>Gets or sets the quote number.</summary>
		public string QuoteNo
		{
			get{ return record.InvNumber; }
			set{ record.InvNumber = value; }
		}
		internal bool OrderFromQuote
		{
			get { return orderFromQuote; }
			set { orderFromQuote = value; }
		}
		/// <summary>Checks the integrity of the quote upon saving.</summary>
		/// <exception cref="EvolutionException">
		/// If a quote number is not set and AR module's automatic numbering for quotes is disabled.
		/// A sales opportunity is not supplied for a quote for a prospect.
		/// A quote whose sales opportunity is not linked to the AR customer record for which the quote is.
		/// </exception>
		protected internal override void BeforeSave()
		{
			// A document that is no longer a quote skips all quote checks.
			if (State != DocumentState.Quote)
				return;

			if (IsSaved)
			{
				if (State != DocumentState.Quote)
					throw new EvolutionException( "A quotation cannot be saved once converted." );
			}
			else
			{
				// A new quote is forced into the Quote state and tagged with the quote OrderNum
				// marker that the lookup constructor searches on.
				State = DocumentState.Quote;
				record.OrderNum = QUOTE_ORDER_NO;

				// A quote for a prospect needs an opportunity before the link check below can run.
				if (this.Prospect != null && SalesOpportunity == null)
					throw new EvolutionException(string.Format("No sales opportunity specified for prospect : '{0}'.", this.Prospect.CompanyName));

				if (SalesOpportunity != null && !IsValidSalesOppotunity(SalesOpportunity))
				{
					if (Account != null)
						throw new EvolutionException(string.Format("Sales opportunity : '{0}' not linked to customer : '{1}'.", SalesOpportunity.Reference, Account.Code));
					throw new EvolutionException(string.Format("Sales opportunity : '{0}' not linked to prospect : '{1}'.", SalesOpportunity.Reference, this.Prospect.CompanyName));
				}

				// Automatic numbering is tried only when no number was supplied; an empty result
				// means numbering is off.
				if (string.IsNullOrEmpty(record.InvNumber))
					record.InvNumber = Defaults.GetNextInvDocNo(this.Type, this.State);

				if (string.IsNullOrEmpty(record.InvNumber))
					throw new EvolutionException("A quote number must be supplied, or else automatic quote numbering must be enabled.");
			}
		}

		/// <summary>Searches for <see cref="SalesOrderQuotation"/> records based on the criteria specified.</summary>
		/// <returns>An identifier of the first matching record or negative one if nothing is found.</returns>
		public static long Find(string criteria)
		{
			// Empty criteria adds no "and", so the filter stays valid SQL.
			return OrderBase.Find(string.Format("DocType = {0} and DocState = {1} ", (int)DocumentType.SalesOrder, (int)DocumentState.Quote) + (criteria.Length == 0 ? string.Empty : "and " + criteria));
		}

		/// <summary>Returns a list of quotes based on the criteria specified.</summary>
		/// <example>
		/// <code>
		/// var quoteDataTable = SalesOrderQuotation.List( "Orderdate between '2015-07-01' and '2015-07-31'" );
		/// </code>
		/// <para>Returns a <c>DataTable</c> of all the quotes made in July of the year of 2015.</para>
		/// </example>
		public static DataTable List(string criteria)
		{
			// Left joins keep prospect quotes, which have no customer row.
			return DBInvNum.List("left join client customer on AccountID = customer.dclink left join _rtblProspect prospect ON iProspectID = prospect.IDProspect ", "DocType = 4 and DocState = 2 " + (criteria.Length == 0 ? string.Empty : "and " + criteria));
		}

		/// <summary>Converts the quote into a sales order.</summary>
		/// <remarks>
		/// The link to the prospect and the quote number are cleared, and the initial quantities of the detail lines are reset.
		/// </remarks>
		public SalesOrder ConvertToOrder()
		{
			// Conversion only changes the object in memory; nothing is saved until Save is called.
			State = DocumentState.Unprocessed;
			record.iProspectID = 0;
			prospect = null;
			// Clearing OrderNum removes the quote marker, so the quote lookups no longer find the
			// converted document.
			record.OrderNum = QuoteNo = string.Empty;
			ResetInitOrderQty();
			OrderFromQuote = true;
			return this;
		}
		private void ResetInitOrderQty()
		{
			foreach (OrderDetail od in Detail)
			{
				od.resetInitQty();
			}
		}
	}  
}
