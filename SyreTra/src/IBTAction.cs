using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using SyreTra.Common;
using SyreTra.Common.Infrastructure.Providers;

namespace SyreTra
{
	/// <summary>
	/// Defines the different IBT saved actions that can be performed.
	/// </summary>
	public enum IBTAction
	{
		/// <summary>No Action.</summary>
		None = -1,
		/// <summary>Save the IBT.</summary>
		Saved = 0,  
		/// <summary>Save and issue the IBT.</summary>
		Issue = 1,  
		/// <summary>Save and ship stock resulting in IBT being in-transit.</summary>
		ShipStock = 2,   
		/// <summary>Issue and Ship stock resulting in IBT being in-transit.</summary>
		IssueAndShip = 4,   
		/// <summary>Save receipt of stock from a shipped IBT.</summary>
		SaveReceipt = 5,  
		/// <summary>Acknowledge stock has been received in-transit.</summary>
		Acknowledge = 6,   
		/// <summary>Receive Stock from received IBT.</summary>
		ReceiveStock = 7,    
		/// <summary>IBT is complete.</summary>
		Completed = 8
	}
}
