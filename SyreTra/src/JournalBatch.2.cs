/*
 * Represents one journal batch header stored in a DBJrBatches record, with its detail lines held
 * in a JournalBatchDetailCollection. A new batch starts with defaults. Loading by ID or code first
 * refuses a batch checked out by another application, then reads the record and its lines. Saving
 * checks the description, the owner and a unique batch number, generating the number when
 * auto-numbering is on. It then inserts or updates the record, grants default permissions for a
 * newly inserted batch, and saves the lines, which take the batch ID from this object.
 */
#pragma warning disable CS1591

using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// JournalBatch business logic.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class JournalBatch : BranchedRecordBase
	{
		#region Members

		/// <summary>
		/// Lazily loaded caches for TransactionCode and Owner; the ID setters clear them when the
		/// stored ID changes.
		/// </summary>
		private TransactionCode tranCode;
		private JournalBatchDetailCollection detail;
		private Agent agent;
		internal DBJrBatches record = new DBJrBatches();

		private const string REF_BASE = "NextJrBatch";
        private readonly BatchPermissionsNew newBatchPermission = new BatchPermissionsNew();
		#endregion

		#region Constructors

		public JournalBatch()
		{
			// Defaults for a new batch: the three line options set to 1, clearing after post
			// switched on, the transaction code taken from the journal batch defaults, and tax
			// attributes set to empty rather than null.
			record.iDateLineOpt		= (byte)1;
            record.iRefLineOpt		= (byte)1;
            record.iDescLineOpt		= (byte)1;
			record.bClearBatch		= true;
			record.iTrCodeID		= Defaults.GeneralLedger.JournalBatches.TransactionCodeID;
			record.xInputTaxAccAttribute = record.xOutputTaxAccAttribute = System.String.Empty;
			// With ID still 0, the collection loads no lines from the database.
			detail					= new JournalBatchDetailCollection(this);
		}

		public JournalBatch(int id)
		{
			// The checkout check comes before the read, so a batch locked by another application
			// throws before any data is loaded.
			ValidateCheckOut(id);
			record.Get(id);
			// Created after record.Get, so owner.ID is set and the collection loads this batch's
			// saved lines.
			detail = new JournalBatchDetailCollection(this);
		}

		public JournalBatch(string code)
			: this(FindByCode(code))
		{}

		#endregion

		#region Properties

		public string Code
		{
			get {return record.cBatchNo;}
		    set
		    {
		        this.record.cBatchNo = value;
		    }
		}

		public string Description
		{
			get {return record.cBatchDesc;}
			set {record.cBatchDesc = value;}
		}

		public string Reference
		{
			get {return record.cBatchRef;}
			internal set { record.cBatchRef = value;}
		}

		public TransactionCode TransactionCode
		{
			get
            {
				// Loaded on first use, and only when an ID is stored; with iTrCodeID 0 the getter
				// returns null.
				if (tranCode == null && record.iTrCodeID > 0)
					tranCode = new TransactionCode(record.iTrCodeID);
				return tranCode;
			}
			set
			{
				RejectUnsaved(value);
				if (value==null)
					record.iTrCodeID=0;
				else
					record.iTrCodeID=value.ID;
				tranCode=value;
			}
		}

		public int TransactionCodeID
		{
			get
            {
				return record.iTrCodeID;
			}
			set
			{
				// Assigning the same ID keeps the cached object; a different ID drops it, so the
				// next read loads the new code.
				if (value!=record.iTrCodeID)
				{
					record.iTrCodeID=value;
					tranCode=null;
				}
			}
		}

		public Agent Owner
		{
			get
            {
				if (agent == null && record.iAgentBatchCreated > 0)
					agent = new Agent(record.iAgentBatchCreated);
				return agent;
			}
			set
			{
				RejectUnsaved(value);
				if (value == null)
					record.iAgentBatchCreated = 0;
				else
					record.iAgentBatchCreated = value.ID;
				agent = value;
			}
		}
		
		public int OwnerID
		{
			get
            {
				return record.iAgentBatchCreated;
			}
			set
			{
				if (value!=record.iAgentBatchCreated)
				{
					record.iAgentBatchCreated=value;
					agent=null;
				}
			}
		}

		public bool DoClearAfterPost
		{
			get {return record.bClearBatch;}
			set {record.bClearBatch = value;}
		}

		public int RepeatLimit
		{
			get {return record.iMaxRecur;}
			set { record.iMaxRecur = value;}
		}

		public int ProcessedCount
		{
			get {return record.iBatchPosted;}
		}

		public JournalBatchDetailCollection Detail {get{return detail;} }

		#endregion

		#region Methods

		#region Save

		protected internal override void OnSave()
		{
			RejectEmpty (Description, "A journal batch requires a description.");
			RejectNull(Owner, "A journal batch requires an owner.");

			// Only an empty string triggers numbering; a null Code does not equal String.Empty and
			// is not numbered.
			if (!IsSaved && Code==System.String.Empty)
			{
				DBJrBatchDefs defs = Defaults.GeneralLedger.JournalBatches.DefsRec;
				if (defs.bAutoNumbers)
				{
					// ReferenceManager.Generate receives the NextJrBatch key with the prefix and
					// pad length from the defaults record.
					Code = ReferenceManager.Generate (REF_BASE, defs.cPrefix, defs.iPadLength);
				}
			}

			RejectEmpty (Code, "A journal batch requires a batch number.");
			RejectDuplicate(FindByCode(Code), new EvolutionException("Journal batch '{0}' already exists.", Code));

			// ID 0 marks a batch that was never inserted; isNew is captured here because the
			// insert gives the record its ID.
			bool isNew = ID == 0;
			if (isNew)
				record.Insert();
			else
				record.Update();

            // Runs after the insert, so the permission row receives the new batch ID; an update
            // does not run it.
            if (isNew)
                AddNewBatchPermissions();
			
			// Lines are saved last because each detail copies owner.ID and refuses to save while
			// its owner is unsaved.
			detail.Save();
		}

        /// <summary>
        /// Uses BatchLock to validate that batch is not being used by another application
        /// </summary>
        /// <param name="id">Current batch ID</param>
        internal void ValidateCheckOut(int id)
        {
            // A true result means the batch is already checked out; the message names the agent
            // and the workstation joined by a backslash, such as AGENT\PC1.
            if (BatchCheckout.ValidateBatchCheckOut(this, id, BatchLockType.Application))
            {
                KeyValuePair<string, string> agentWorkStation = BatchLock.NetworkAgent(this, id, BatchLockType.Application);
                string agentName = agentWorkStation.Key + "\\" + agentWorkStation.Value;
                throw new EvolutionException("Journal batch is already checked out to '{0}'", agentName);
            }
        }

        /// <summary>
        /// Creates a new entry into the BatchPermissions (appbatchperm) table
        /// </summary>
        private void AddNewBatchPermissions()
        {
            // The permission object is one instance per batch, so concurrent saves of other
            // batches don't write to its fields.
            newBatchPermission.BatchID = ID;
            newBatchPermission.BatchType = this != null ? "J" : string.Empty;
            // The batch owner is recorded as the agent who created the permission, and the
            // permission covers all agents and groups.
            newBatchPermission.AgentPermCreated = OwnerID;
            newBatchPermission.AgentID = 0;
            newBatchPermission.PermissionType = (int)BatchPermissionType.AllAgentsAndGroups;
            newBatchPermission.Execute();
        }

		#endregion

		#endregion

		#region RecordBase Members

		public override int ID
		{
			get {return record.idBatches;}
		}

		public override long LongID
		{
			get {return (int)record.idBatches;}
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		public string DefaultDescription
		{
			get
			{
				return record.cDefDesc;
			}
			set
			{
				record.cDefDesc = value;
			}
		}
		#endregion


		#region Static Methods

		public static int Find(string criteria)
		{
			return DBJrBatches.GetID (criteria);
		}

		public static int FindByCode(string code)
		{
			// Single quotes are doubled before the code goes into the filter, so AB'C becomes
			// cBatchNo = 'AB''C'. A null code formats as an empty string, giving cBatchNo = ''.
			return DBJrBatches.GetID (string.Format ("cBatchNo = '{0}'", code == null ? null : code.Replace("'", "''")));
		}

		public static System.Data.DataTable List (string criteria)
		{
			return List(criteria, "cBatchNo");
		}

		public static System.Data.DataTable List (string criteria, string sortOrder)
		{
			return DBJrBatches.List (string.Empty, criteria, sortOrder);
		}

		#endregion
	}
}
