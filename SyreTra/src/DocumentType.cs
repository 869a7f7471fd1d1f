namespace SyreTra
{
	/// <summary>
	/// Enumeration of all the stock ledger document types
	/// </summary>
	public enum DocumentType
	{
		/// <summary>
		/// Invoice Document
		/// </summary>
		Invoice = 0,
		/// <summary>
		/// Credit Note Document
		/// </summary>
		CreditNote = 1,
		/// <summary>
		/// GRN
		/// </summary>
		GoodsReceivedVoucher =2,
		/// <summary>
		/// RTS
		/// </summary>
		ReturnToSupplier = 3,
		/// <summary>
		/// Sales Order
		/// </summary>
		SalesOrder = 4,
		/// <summary>
		/// Purchase Order
		/// </summary>
		PurchaseOrder = 5,
		/// <summary>
		/// POS Invoice
		/// </summary>
		POSInvoice = 6,
		/// <summary>
		/// POS Credit Note
		/// </summary>
		POSCreditNote = 7,
		/// <summary>
		/// Retail Docket
		/// </summary>
		RetailDocket = 9,
		/// <summary>
		/// Delivery Note
		/// </summary>
		DeliveryNote = 100,
		/// <summary>
		/// Unknown Document
		/// </summary>
		Unknown = 999,
	}
}
