/*
 * Specializes the shared batch base for accounts receivable. Lookups restrict rows to iDCModule 0,
 * and partial processing is refused. The GL posting and detail-posting hooks do nothing. Before a
 * save, the hook runs in a set order: validate, number the batch, fill in the original values,
 * then set the split-line tax flag.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Lets you work with an accounts receivable batch.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class CustomerBatch : BatchBase
	{
		/// <summary>
		/// Initializes a new instance of the CustomerBatch class.
		/// </summary>
		public CustomerBatch()
			: base()
		{
		}

		/// <summary>
		/// Retrieves the specified customer batch record from the database.
		/// </summary>
		/// <param name="id">The ID of the customer batch, as returned from the Find method.</param>
		public CustomerBatch( int id )
			: base( id )
		{
		}
		/// <summary>
		/// Retrieves the specified customer batch record from the database.
		/// </summary>
		/// <param name="batchNumber">The batch number of the customer batch.</param>
		public CustomerBatch( string batchNumber )
			: base( batchNumber )
		{
		}
		/// <summary>
		/// Retrieves the specified customer batch record from the database.
		/// </summary>
		/// <param name="batchNumber">The batch number of the batch to load.</param>
		/// <param name="batchRef">The batch reference of the batch to load.</param>
		public CustomerBatch( string batchNumber, string batchRef )
			: base( batchNumber, batchRef )
		{
		}

		/// <summary>
		/// Looks for the batch with the specified criteria.
		/// </summary>
		/// <param name="criteria">The SQL to locate the batch.</param>
		/// <returns>The ID of the batch or -1 if not found.</returns>
		public static new int Find( string criteria )
		{
			// The module condition is put in front of the caller's SQL, so Find("cBatchNo = 'B1'")
			// queries "iDCModule = 0 and cBatchNo = 'B1'".
			return BatchBase.Find( string.Format( "iDCModule = {0} and " + criteria, 0 ) );
		}

		/// <summary>
		/// Looks for the batch with the specified number.
		/// </summary>
		/// <param name="number">Number of the batch to look for.</param>
		/// <returns>The ID of the batch or -1 if not found.</returns>
		public static int FindByNumber( string number )
		{
			// Null becomes an empty string, and single quotes are doubled so the number stays one
			// SQL literal. For example, O'Neil becomes cBatchNo = 'O''Neil'.
			return CustomerBatch.Find( string.Format( "cBatchNo = '{0}'", ( number ?? string.Empty ).Replace( "'", "''" ) ) );
		}

		/// <summary>
		/// Retrieves a batch using the AR ID specified in the idARAPBatch field.
		/// </summary>
		/// <param name="id">The idARAPBatch of the batch to retrieve.</param>
		/// <returns>A new instance of a CustomerBatch with the information from the customer batch.</returns>
		public static new CustomerBatch Get( int id )
		{
			// Both the ID and the module are matched. An idARAPBatches value belonging to a batch
			// with another iDCModule yields -1, so the caller gets null rather than that batch.
			int retId = DBARAPBatches.GetID( string.Format( "idARAPBatches = {0} and iDCModule = {1}", id, 0 ) );
			if( retId == -1 )
				return null;
			return new CustomerBatch( retId );
		}

		/// <summary>
		/// Returns a data table containing the batches matching the criteria 
		/// specified.
		/// </summary>
		/// <param name="criteria">Filter SQL.</param>
		/// <returns>A DataTable object containing the results.</returns>
		public static new DataTable List( string criteria )
		{
			// Like Find, this restricts to customer batches (iDCModule 0); the caller's criteria
			// are joined in brackets.
			string moduleFilter = string.Format( "iDCModule = {0}", (int)DCModule.Customer );
			return DBARAPBatches.List( string.Empty, criteria.Length == 0 ? moduleFilter : moduleFilter + " and (" + criteria + ")" );
		}

		#region Internal and protected methods

		/// <summary>
		/// Get the details from the batch.
		/// </summary>
		protected internal override void Initialise()
		{
			base.Initialise();

			// Runs after the base initialisation, so this description replaces any default the
			// base sets.
			Description = "Accounts Receivable Batch";
		}

		/// <summary>
		/// True if partial batch processing supported.
		/// </summary>
		public override bool IsPartialProcessingAllowed
		{
			get
			{
				// Always false for customer batches, whatever the batch data.
				return false;
			}
		}

		/// <summary>
		/// Get hook for BeforeSave.
		/// </summary>
		protected internal override void BeforeSave()
		{
			// The AR batch defaults are read once and supply every setting below: whether to
			// auto-number, the prefixes and the pad lengths. When reference auto-numbering is on,
			// a Reference is generated for a new batch, and for a stored batch only when it has
			// none (posting clears it). A batch number is generated only for a new batch whose
			// number is blank.
			DBARAPBatchDefaults defaults = Defaults.ARBatchDefaults;

			// values for reference and batch number autogeneration
			this.CODE_BASE = @"NextARBatch";
			// Both keys must be set before the ReferenceManager.Generate calls below, which
			// receive them.
			this.REF_BASE = @"NextARBatchRef";

			// Description is checked first. Initialise normally fills it, so it is empty only if a
			// caller cleared it.
			RejectEmpty( Description, "A customer batch requires a description." );
			RejectNull( CreatedAgent, "A customer batch requires an agent." );

			// validate batch number is unique
			if( !IsSaved && !string.IsNullOrEmpty( BatchNo ) )
				RejectDuplicate( FindByNumber( BatchNo ), string.Format( "Customer batch number '{0}' already exists.", BatchNo ) );

			// generate new ref if necessary
			if( defaults.bAutoRefNumbers && ( !IsSaved || string.IsNullOrEmpty( Reference ) ) )
				Reference = ReferenceManager.Generate( REF_BASE, defaults.cAutoRefNumPrefix, defaults.iAutoRefNumPadLength );

			// generate new batch number if necessary
			if( !IsSaved && string.IsNullOrEmpty( BatchNo ) )
				if( defaults.bAutoNumbers )
					BatchNo = ReferenceManager.Generate( CODE_BASE, defaults.cAutoNumPrefix, defaults.iAutoNumPadLength );

			// This check can only fail for a new batch with a blank number when auto-numbering is
			// off. After it passes, the original number and description are filled only if empty.
			// EnterSplitLinesExclusive follows TaxMode only when both split settings are on;
			// otherwise it is true.
			RejectEmpty( BatchNo, "A customer batch requires a batch number." );

			// copy batch number to original batch number if original is empty
			OriginalBatchNo = string.IsNullOrEmpty( OriginalBatchNo ) ? BatchNo : OriginalBatchNo;
			// copy description to original description if original is empty
			OriginalDescription = string.IsNullOrEmpty( OriginalDescription ) ? Description : OriginalDescription;

			// split batch tax settings
			if( this.AllowGLContraSplit && this.EnterTaxOnGlContraSplit )
				this.EnterSplitLinesExclusive = this.TaxMode == TaxMode.Exclusive;
			else
				this.EnterSplitLinesExclusive = true;
		}

		/// <summary>
		/// Nothing to post.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void glDebitPosting( TransactionBase sender, TransactionBase.GLPostingEventArgs e )
		{
		}

		/// <summary>
		/// Nothing to post.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void glCreditPosting( TransactionBase sender, TransactionBase.GLPostingEventArgs e )
		{
		}

		/// <summary>
		/// Performs no additional actions before a batch detail is posted.
		/// </summary>
		protected override void BeforePostDetail( BatchBase batchBase, System.ComponentModel.CancelEventArgs e )
		{
		}

		#endregion
	}
}
