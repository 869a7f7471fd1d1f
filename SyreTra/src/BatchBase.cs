/*
 * Base class for customer and supplier transaction batches. It holds a batch header record, its
 * collection of detail lines, and defaults for tax, module and creating agent. Loading by ID or
 * batch number first checks the application lock, then reads the header and builds a new detail
 * collection bound to the batch. Saving must run inside a database transaction: it writes the
 * header, then the details, then a history entry. Processing rejects duplicate references, saves,
 * attaches the derived class's ledger posting handlers to every line, posts the lines, and saves
 * again in post mode, which blanks the reference; on failure the header and lines are reloaded
 * from the database before the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using sqltypes = System.Data.SqlTypes;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using SyreTra.Internal;
using SyreTra.Internal.Database;
using SyreTra.Internal.UI;
using COMAttributes;
using SyreTra.Internal.Common;


namespace SyreTra
{
	public abstract class BatchBase : BranchedRecordBase
	{
		/// <summary>
		/// True only while _Get reads the record and while OnProcess reloads after a failure; the
		/// internal setter stops outside callers from changing it.
		/// </summary>
		public bool IsLoading
		{
			get;
			internal set;
		}

		/// <summary>
		/// True from the start of OnProcess until its finally block, which covers the whole posting
		/// of the detail lines.
		/// </summary>
		public bool IsProcessing
		{
			get;
			internal set;
		}

		/// <summary>
		/// Replaced with a new collection on every load rather than refilled.
		/// </summary>
		protected BatchDetailCollection detail;
		protected Agent agent;
		protected TaxMode defaultTaxMode;
		protected GLAccount defaultTaxAccount;
		protected string audit;

		/// <summary>
		/// Header row that every public property reads and writes, so the object's state is exactly
		/// what Save inserts or updates.
		/// </summary>
		internal DBARAPBatches record = new DBARAPBatches();
		/// <summary>
		/// Static, so one history command is shared by every batch instance; SaveBatchHistory
		/// overwrites all its fields before each Execute.
		/// </summary>
		static ARAPBatchCreateHistory createBatchHistory = new ARAPBatchCreateHistory();

		/// <summary>
		/// What module, either Customer (Debtors) or Supplier (Creditor) in whose context
		/// this batch applies.
		/// </summary>
		protected DCModule dcModule = DCModule.Unknown;

		/// <summary>
		/// What module the batch should default to when being used in the whole business context
		/// (ie. DCModule == DCModule.Unknown), being user chosen.
		/// </summary>
		protected BatchModule defaultModule = BatchModule.Unknown;

		/// <summary>
		/// Prefix to generate base ID reference for a batch.
		/// </summary>
		protected internal string CODE_BASE = string.Empty;

		/// <summary>
		/// Prefix to generate base ID reference for a transaction.
		/// </summary>
		protected internal string REF_BASE = string.Empty;

		/// <summary>
		/// Unknown for ordinary saves; ClearBatchReference sets it to Post so the following Save
		/// takes the post branch of OnSave.
		/// </summary>
		protected internal BatchHistoryAction action;

		/// <summary>
		/// Derived classes supply these handlers; OnProcess subscribes them to each detail line's
		/// GLDebitPosting and GLCreditPosting events before posting.
		/// </summary>
		protected abstract void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e);

		protected abstract void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e);

		/// <summary>
		/// New, unsaved batch: the detail collection is created before Initialise fills in the
		/// header defaults.
		/// </summary>
		protected internal BatchBase()
		{
			detail = new BatchDetailCollection(this);
			this.Initialise();
		}

		/// <summary>
		/// Loads by primary key without running Initialise, so every header field comes from the
		/// stored row.
		/// </summary>
		protected internal BatchBase(int id)
		{
			this._Get(id);
		}

		protected internal BatchBase(string batchNumber)
			: this(batchNumber, string.Empty)
		{
		}

		/// <summary>
		/// Loads by batch number within this batch's module; a non-empty batchRef narrows the match
		/// further.
		/// </summary>
		protected internal BatchBase(string batchNumber, string batchRef)
		{
			if (batchNumber.Length == 0)
				throw new EvolutionException("Batch number cannot be an empty string.");

			record = new DBARAPBatches();

			// DCModule comes from the concrete type, so a customer batch never matches a supplier
			// row with the same number; EscapeSql turns O'Brien into O''Brien inside the quoted
			// literal.
			string criteria = string.Format("iDCModule = {0} and cBatchNo = '{1}'", (int)DCModule, EscapeSql(batchNumber));

			if (!string.IsNullOrEmpty(batchRef))
				criteria += string.Format(" and cBatchRef = '{0}'", EscapeSql(batchRef));

			int id = DBARAPBatches.GetID(criteria);

			// GetID returns -1 when no row matches; customer and supplier batches report which
			// kind of batch was missing.
			if (id == -1)
			{
				if (this is CustomerBatch) throw new EvolutionException("Customer batch '{0}' not found", batchNumber);
				if (this is SupplierBatch) throw new EvolutionException("Supplier batch '{0}' not found", batchNumber);
			}

			Defaults.UniqueIDList.Clear();
			this._Get(id);
			action = BatchHistoryAction.Unknown;
			// TaxMode is derived from the stored exclusive flag, and its setter writes that same
			// flag back, so the record is left as loaded.
			this.TaxMode = this.EnterSplitLinesExclusive ? TaxMode.Exclusive : TaxMode.Inclusive;
		}

		/// <summary>
		/// Defaults for a new batch: all three modules on, duplicate references off, tax rates and
		/// accounts copied from the journal batch defaults, the current agent as creator, today as
		/// the default line date, and ID 0 to mark it unsaved.
		/// </summary>
		protected internal virtual void Initialise()
		{
			record.cBatchNo = string.Empty;
			record.cBatchDesc = string.Empty;
			record.cBatchRef = string.Empty;
			record.bModuleAR = true;
			record.bModuleAP = true;
			record.bModuleGL = true;
			record.bClearAfterPost = true;
			record.bAllowDupRef = false;
			record.bShowGLContra = false;
			record.bEditGLContra = false;
			record.bAllowGLContraSplit = false;
			record.bValidateOverTerms = true;
			record.bValidateOverLimit = true;
			record.bEnterExclOnGlContraSplit = true;
			record.iInputTaxID = Defaults.GeneralLedger.JournalBatches.InputTaxRateID;
			record.iInputTaxAccID = Defaults.GeneralLedger.JournalBatches.InputTaxAccountID;
			record.iOutputTaxID = Defaults.GeneralLedger.JournalBatches.OutputTaxRateID;
			record.iOutputTaxAccID = Defaults.GeneralLedger.JournalBatches.OutputTaxAccountID;
			record.iAgentCreatorID = DatabaseContext.CurrentAgentID;
			record.dNewLineDateDef = DateTime.Today;
			record.idARAPBatches = 0;
			Defaults.UniqueIDList.Clear();

			// Module comes from the concrete type; any other subclass gets Unknown.
			this.DCModule = this.GetType() == typeof(CustomerBatch) ? DCModule.Customer :
					this.GetType() == typeof(SupplierBatch) ? DCModule.Supplier : DCModule.Unknown;

			action = BatchHistoryAction.Unknown;
			// Setting Exclusive also writes bEnterExclOnGlContraSplit as true, matching the value
			// assigned above.
			this.TaxMode = TaxMode.Exclusive;
		}


		/// <summary>
		/// ValidateCheckOut throws before IsLoading is set when another agent holds the batch; the
		/// finally resets IsLoading even if Get fails. The detail collection is rebuilt after the
		/// header is read.
		/// </summary>
		internal void _Get(int id)
		{
			try
			{
				this.ValidateCheckOut(id);
				IsLoading = true;
				record.Get(id);
				detail = new BatchDetailCollection(this);
			}
			finally
			{
				IsLoading = false;
			}
		}

		/// <summary>
		/// Returns an audit string if returned from the core since you last issued a
		/// batch.Save command.
		/// </summary>
		public string Audit
		{
			get { return audit; }
		}

		/// <summary>
		/// This is the same as idARAPBatches - the primary key.
		/// </summary>
		public override int ID
		{
			get { return record.idARAPBatches; }
		}

		public override long LongID
		{
			get { return record.idARAPBatches; }
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		/// <summary>
		/// Get or set a boolean indicating whether or not ledger account splitting is supported
		/// and GL contra debits and credits are auto-generated when debits != credits.
		/// Note that setting this value to false won't delete ledger account contra splits. If
		/// is desired that these records be deleted, it has to be done manually. Typically this
		/// setting is changed when an existing customer or supplier batch has to be modified to
		/// remove the account split.
		/// </summary>
		public bool AllowGLContraSplit
		{
			get { return record.bAllowGLContraSplit; }
			set { record.bAllowGLContraSplit = value; }
		}

		/// <summary>
		/// Get or set a boolean indicating whether or not tax is allowed on ledger account splits.
		/// </summary>
		public bool EnterTaxOnGlContraSplit
		{
			get { return record.bEnterTaxOnGlContraSplit; }
			set { record.bEnterTaxOnGlContraSplit = value; }
		}

		/// <summary>
		/// Get or set a boolean indicating whether or not amounts are entered exclusively 
		/// when ledger account splitting is used
		/// </summary>
		public bool EnterSplitLinesExclusive
		{
			get { return record.bEnterExclOnGlContraSplit; }
			set { record.bEnterExclOnGlContraSplit = value; }
		}

		/// <summary>
		/// Note, just because a default tax account is returned doesn't mean it is taken into account.
		/// It is really a UI convenience property.
		/// </summary>
		public GLAccount DefaultTaxAccount
		{
			get
			{
				// Looked up lazily: a customer batch uses the input tax account ID, a supplier
				// batch the output one. An ID of 0 leaves it null, so the lookup is tried again on
				// the next read.
				if (defaultTaxAccount == null)
				{
					if (this.GetType() == typeof(CustomerBatch) && record.iInputTaxAccID > 0) defaultTaxAccount = new GLAccount(record.iInputTaxAccID);
					if (this.GetType() == typeof(SupplierBatch) && record.iOutputTaxAccID > 0) defaultTaxAccount = new GLAccount(record.iOutputTaxAccID);
				}
				return defaultTaxAccount;
			}
			set
			{
				// The account must belong to a compatible branch and already be saved; null stores
				// ID 0 for the matching module.
				ValidateBranchRelation(value);
				RejectUnsaved(value);

				if (value == null)
				{
					if (this.GetType() == typeof(CustomerBatch)) record.iInputTaxAccID = 0;
					if (this.GetType() == typeof(SupplierBatch)) record.iOutputTaxAccID = 0;
				}
				else
				{
					if (this.GetType() == typeof(CustomerBatch)) record.iInputTaxAccID = (value).ID;
					if (this.GetType() == typeof(SupplierBatch)) record.iOutputTaxAccID = (value).ID;
				}

				defaultTaxAccount = value;
			}
		}

		public bool ClearAfterPost
		{
			get { return record.bClearAfterPost; }
			set { record.bClearAfterPost = value; }
		}

		public bool AllowDuplicateReferences
		{
			get { return record.bAllowDupRef; }
			set { record.bAllowDupRef = value; }
		}

		public bool ShowGlContra
		{
			get { return record.bShowGLContra; }
			set { record.bShowGLContra = value; }
		}

		public BatchModule DefaultModule
		{
			get
			{
				// An Unknown value is resolved from the concrete type and cached in the field
				// only; just the setter writes iDefaultModule to the record.
				if (defaultModule == BatchModule.Unknown)
					defaultModule = this.GetType() == typeof(CustomerBatch) ? BatchModule.Customer :
						this.GetType() == typeof(SupplierBatch) ? BatchModule.Supplier : BatchModule.Unknown;

				return defaultModule;
			}
			set
			{
				record.iDefaultModule = (int)value;
				defaultModule = value;
			}
		}

		/// <summary>
		/// Shares one stored flag with EnterSplitLinesExclusive: Exclusive writes true and
		/// Inclusive writes false.
		/// </summary>
		internal TaxMode TaxMode
		{
			get { return this.defaultTaxMode; }
			set
			{
				record.bEnterExclOnGlContraSplit = value == TaxMode.Exclusive;
				this.defaultTaxMode = value;
			}
		}

		/// <summary>
		/// Defines what module (Customer or Supplier) the batch belongs to. When the batch.Initialise
		/// method is called the module is patched in from the derrived batch class CustomerBatch or
		/// SupplierBatch.
		/// </summary>
		public DCModule DCModule
		{
			get
			{
				// The resolved module is cached in the field, not in the record; the internal
				// setter writes both.
				if (dcModule == DCModule.Unknown)
					dcModule = this.GetType() == typeof(CustomerBatch) ? DCModule.Customer :
						this.GetType() == typeof(SupplierBatch) ? DCModule.Supplier : DCModule.Unknown;

				return dcModule;
			}
			internal set
			{
				record.iDCModule = (int)value;
				dcModule = value;
			}
		}

		/// <summary>
		/// Get or set the batch number. Note that batch numbers can't be changed once the batch 
		/// has been saved.
		/// </summary>
		public string BatchNo
		{
			get { return record.cBatchNo; }
			set
			{
				// Assigning the current value is allowed even after saving; any real change once
				// an ID exists throws.
				if (value == record.cBatchNo) return;
				if (record.idARAPBatches != 0) throw new EvolutionException("Batch numbers cannot be changed once the batch has been saved.");
				record.cBatchNo = value;
			}
		}

		public string Description
		{
			get { return record.cBatchDesc; }
			set { record.cBatchDesc = value; }
		}

		public string Reference
		{
			get { return record.cBatchRef; }
			set { record.cBatchRef = value; }
		}

		public string OriginalBatchNo
		{
			get { return record.cOriginalBatchNo; }
			set { record.cOriginalBatchNo = value; }
		}

		public string OriginalDescription
		{
			get { return record.cOriginalbatchDesc; }
			set { record.cOriginalbatchDesc = value; }
		}

		public Agent CreatedAgent
		{
			get
			{
				// Lazily built from the stored creator ID; an ID of 0 gives null.
				if (agent == null)
					if (record.iAgentCreatorID > 0) agent = new Agent(record.iAgentCreatorID);

				return agent;
			}
			set
			{
				// The agent must be saved and compatible with this batch's branch; null stores 0.
				RejectUnsaved(value);

				// Validate the user is expected to use the branch
				ValidateTransactionCompatibility(value, this);

				if (value == null) record.iAgentCreatorID = 0;
				else record.iAgentCreatorID = value.ID;
				agent = value;
			}
		}

		public int CreatedAgentID
		{
			get { return record.iAgentCreatorID; }
			set
			{
				// Clears the cached agent so the next CreatedAgent read loads the agent for the
				// new ID.
				if (value == record.iAgentCreatorID) return;
				record.iAgentCreatorID = value;
				this.agent = null;
			}
		}

		public BatchDetailCollection Detail
		{
			get { return detail; }
		}

		public virtual bool IsPartialProcessingAllowed
		{
			// The base class allows partial processing; derived batches can override this.
			get { return true; }
		}

		/// <summary>
		/// Criteria are passed unchanged to the database lookup, which returns -1 when nothing
		/// matches.
		/// </summary>
		static public int Find(string criteria)
		{
			return DBARAPBatches.GetID(criteria);
		}

		internal virtual void BeforeAddDetail(BatchDetail detailRecord, CancelEventArgs e)
		{
		}

		protected internal virtual void BeforeSave()
		{
		}

		/// <summary>
		/// Normal save: BeforeSave hook, insert or update of the header, then the detail lines,
		/// then a Save history entry. Post-mode save blanks the reference and updates only the
		/// header, with no detail save and no history.
		/// </summary>
		protected internal override void OnSave()
		{
			DatabaseContext.RequireTransaction("Saving customer or supplier batches outside the scope of a database transaction is not permitted.");
			bool isPost = action == BatchHistoryAction.Post;

			if (isPost == false)
			{
				this.BeforeSave();
				if (IsSaved == false)
				{
					record.Insert();
				}
				else
				{
					record.Update();
				}

				detail.Save();
				SaveBatchHistory(BatchHistoryAction.Save);
			}
			else
			{
				Reference = string.Empty;

				if (IsSaved)
					record.Update();
			}
		}

		/// <summary>
		/// Process the batch (written to ledgers). All settings in the batch
		/// will determine what happens in the newly posted transaction. When the batch processing
		/// is complete, the transaction is automatically saved. The BatchBase.ClearAfterPost
		/// property determines whether or not the batch is left in the cache or cleared.
		/// </summary>
		/// <returns>
		/// If successful, then a string - the transaction's reference is return.
		/// </returns>
		public virtual string Process()
		{
			// Uses the batch's stored ClearAfterPost setting.
			return Process(ClearAfterPost);
		}

		/// <summary>
		/// Process the batch (written to ledgers). All settings in the batch
		/// will determine what happens in the newly posted transaction. When the batch processing
		/// is complete, the transaction is automatically saved. The BatchBase.ClearAfterPost
		/// property determines whether or not the batch is left in the cache or cleared.
		/// </summary>
		/// <param name="clearAfterPost">A boolean determining whether or not the batch is
		/// cleared from the batch cache after the batch has been processed (written to ledgers).</param>
		/// <returns>
		/// If successful, then a string - the transaction's reference is return.
		/// </returns>
		public virtual string Process(bool clearAfterPost)
		{
			try
			{
				// BeginTran reports whether this call opened the transaction; only then is it
				// committed here, leaving an outer caller's transaction for that caller to commit.
				bool transactionStarted = DatabaseContext.BeginTran();

				string reference = this.OnProcess(clearAfterPost);

				if (transactionStarted)
					DatabaseContext.CommitTran();

				return reference;
			}
			catch (Exception ex)
			{
				// Any failure during processing rolls back before the exception is rethrown.
				DatabaseContext.RollbackTran();
				throw ex;
			}
		}

		/// <summary>
		/// Order matters: the duplicate check runs before anything is written, Save gives the
		/// header and lines their stored rows before posting, and the reference is read before
		/// ClearBatchReference blanks it.
		/// </summary>
		internal virtual string OnProcess(bool clearAfterPost)
		{
			string reference = string.Empty;

			// Stored in the record so the Save below persists the chosen setting.
			ClearAfterPost = clearAfterPost;

			IsProcessing = true;

			try
			{
				if (DuplicateReferences())
					throw new EvolutionException("Batch cannot be processed. Duplicate reference(s) found.");

				Save();
			}
			catch
			{
				IsProcessing = false;
				throw;
			}

			try
			{
				CancelEventArgs e = new CancelEventArgs();
				// A hook can cancel here; the throw goes to the catch below, which reloads the
				// batch.
				this.BeforePostDetail(this, e);

				if (e.Cancel)
					throw new EvolutionException("Batch processing was cancelled.");

				foreach (BatchDetail det in detail)
				{
					det.GLCreditPosting += new TransactionBase.GLPostingEventHandler(glCreditPosting);
					det.GLDebitPosting += new TransactionBase.GLPostingEventHandler(glDebitPosting);
				}

				detail.Process();
				// Captured after posting and before the post-mode save empties Reference.
				reference = Reference;
				SaveBatchHistory(BatchHistoryAction.Post);

				if (ClearAfterPost)
					ClearBatchAfterPost();
			}
			catch (Exception ex)
			{
				// Re-get - don't rely on Refresh. Refresh is just a convenience for after a save. It only refreshes
				// record - not detail as well.

				try
				{
					// Discards the in-memory header and lines and reloads them by batch number and
					// module. If no row is found, a new empty record is kept and the detail
					// collection is not rebuilt. The original exception is then rethrown.
					IsLoading = true;
					string key = this.record.cBatchNo;
					this.record = new DBARAPBatches();
					int id = DBARAPBatches.GetID(string.Format("cBatchNo = '{0}' and iDCModule = {1}", EscapeSql(key), (int)DCModule));

					if (id != -1)
					{
						record.Get(id);
						detail = new BatchDetailCollection(this);
					}

					throw ex;
				}
				catch (Exception e)
				{
					throw e;
				}
				finally
				{
					IsLoading = false;
				}
			}
			finally
			{
				IsProcessing = false;
			}

			// The audit string is only refreshed after a successful post.
			audit = Defaults.Audit;
			ClearBatchReference();
			return reference;
		}

		private void ClearBatchAfterPost()
		{
			detail.Delete();
		}

		private void ClearBatchReference()
		{
			// Post sends this one Save down the post branch, which clears the reference; the action
			// is then reset, so later Save calls on this instance save the header and lines again.
			action = BatchHistoryAction.Post;
			try
			{
				Save();
			}
			finally
			{
				action = BatchHistoryAction.Unknown;
			}
			// When batch.Save is run after processing, it clears the reference to protect
			// against accidentally running Save again before a new Batch is generated.
		}

		protected virtual void Detach()
		{
			// Zeroes the header key, the same value Initialise and Clone use for a batch that is
			// not yet stored.
			record.idARAPBatches = 0;
		}

		protected virtual void BeforePostDetail(BatchBase batchBase, CancelEventArgs e)
		{
		}

		static public DataTable List(string criteria)
		{
			// The base class always throws.
			throw new NotImplementedException("BatchBase.List needs to be overridden.");
		}

		private void SaveBatchHistory(BatchHistoryAction action)
		{
			// Skipped for a batch with no stored ID. The history row records the creating agent,
			// not the current one.
			if (LongID != 0)
			{
				createBatchHistory.BatchID = ID;
				createBatchHistory.iActionType = (int)action;
				createBatchHistory.iAgentID = this.CreatedAgentID;
				createBatchHistory.cBatchReference = this.Reference;
				createBatchHistory.Execute();
			}
		}

		internal void ValidateCheckOut(int id)
		{
			// A true result means another session holds the application lock; the message names
			// its holder as key\value.
			if (BatchCheckout.ValidateBatchCheckOut(this, id, BatchLockType.Application))
			{
				KeyValuePair<string, string> entry = BatchLock.NetworkAgent(this, id, BatchLockType.Application);
				string agent = entry.Key + @"\" + entry.Value;
				throw new EvolutionException("Batch is already checked out to '{0}'", agent);
			}
		}

		/// <summary>
		/// Compares every line's reference with every line, itself included, as a whole-string,
		/// case-insensitive literal match, so each count is at least 1. For INV1, inv1, INV2 the
		/// first count is 2, which returns true unless duplicates are allowed.
		/// </summary>
		private bool DuplicateReferences()
		{
			string[] refs = new string[this.Detail.Count];

			for (int i = 0; i < this.Detail.Count; ++i)
			{
				int dupCount = 0;
				refs[i] = this.Detail[i].Reference;

				foreach (BatchDetail det in this.Detail)
				{
					if (Regex.IsMatch(refs[i], "^" + Regex.Escape(det.Reference) + "$", RegexOptions.IgnoreCase))
						++dupCount;
				}

				if (!this.AllowDuplicateReferences && dupCount > 1)
					return true;
			}

			return false;
		}

		internal virtual BatchBase Clone()
		{
			// Header and detail lines are copied deeply with the key zeroed so the copy saves as a
			// new batch; other cached objects such as the agent stay shared with the source.
			BatchBase batch = (BatchBase)MemberwiseClone();
			batch.record = (DBARAPBatches)this.record.Clone();

			batch.record.idARAPBatches = 0;

			// Populate clone - detail records.
			batch.detail = (BatchDetailCollection)this.detail.Clone();
			// Points the copied lines at the new batch instead of the source batch.
			batch.detail.updateOwner(batch);

			return batch;
		}

		private static string EscapeSql(string value)
		{
			// Doubles each single quote so the value can sit inside a quoted SQL literal; null is
			// returned unchanged.
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
