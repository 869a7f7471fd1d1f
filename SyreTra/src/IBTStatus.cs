using System.Data.SqlClient;
using System.Data.SqlTypes;
using SyreTra.Common;
namespace SyreTra
{
	/// <summary>
	/// Defines the available IBT status' as returned by InterBranchTransferAccess.GetIBTStatus()
	/// </summary>
	public enum IBTStatus
	{
		/// <summary>Unprocessed IBT that has been issued from the receiving branch.</summary>
		UnprocessedIssue = 0,   
		/// <summary>IBT has been shopped and is either in-transit or damaged.</summary>
		InTransit = 1,   
		/// <summary>IBT is complete.</summary>
		Completed = 2,   
		/// <summary>Unprocessed IBT that has been requested from the issuing branch.</summary>
		UnprocessedRequest = 3,   
		/// <summary>IBT has been requested from the issuing branch.</summary>
		Requested = 4,   
		/// <summary>IBT is complete with a request source.</summary>
		CompletedRequest = 5,  
		/// <summary>IBT has been acknowledged by the request receiving branch.</summary>
		StockIssued = 6,
		/// <summary>IBT has been acknowledged by the issuing branch.</summary>
		StockAcknowledged = 7
	}
}
