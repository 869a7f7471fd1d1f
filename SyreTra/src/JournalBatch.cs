/*
 * Represents one general-ledger journal batch header and keeps its detail lines in step with it.
 * Loading by ID first checks the application checkout lock, then reads the header row and builds a
 * detail collection that loads the batch's saved lines. Owner and transaction code are each held
 * twice: as an ID in the record and as an object built from that ID on first read. The ID setters
 * drop the cached object when the ID changes. Saving validates and numbers the header, writes it,
 * records creator permissions, and only then saves the lines, because each line needs the header's
 * ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal;
using Database = SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Journal entry batch object.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class JournalBatch : BranchedRecordBase
    {
        /// <summary>
        /// Backing row for every header property; ID and LongID read its key, so both stay 0 until
        /// the first insert.
        /// </summary>
        internal Database.DBJrBatches record = new Database.DBJrBatches();

        /// <summary>
        /// Cached objects for the transaction code and the owner; null means the object has not yet
        /// been built from the ID stored in record.
        /// </summary>
        private TransactionCode tranCode;
        private JournalBatchDetailCollection detail;
        private Agent agent;
        /// <summary>
        /// Counter name passed to ReferenceManager.Generate when a new batch is numbered
        /// automatically.
        /// </summary>
        private const string REF_BASE = "NextJrBatch";

        /// <summary>
        /// Creates a new journal batch and initalizes it with default values.
        /// </summary>
        public JournalBatch()
        {
            // The three line options start at 1, and the batch is cleared after posting by
            // default. The transaction code comes from the journal batch defaults, so
            // TransactionCode has a value before a caller sets one.
            record.iDateLineOpt = 1;
            record.iRefLineOpt = 1;
            record.iDescLineOpt = 1;
            record.bClearBatch = true;
            record.iTrCodeID = Defaults.GeneralLedger.JournalBatches.TransactionCodeID;
            record.xInputTaxAccAttribute = record.xOutputTaxAccAttribute = string.Empty;

            //Create a detail collection and associate it with this batch.
            detail = new JournalBatchDetailCollection(this);
        }

        /// <summary>
        /// Gets an existing journal batch number <see cref="JournalBatch.Code"/>.
        /// </summary>
        /// <param name="code"></param>
        public JournalBatch(string code)
            : this(FindByCode(code))
        {
        }

        /// <summary>
        /// Gets an existing journal batch from the database and checks it out by its record identifier (ID).
        /// </summary>
        /// <param name="id"></param>
        public JournalBatch(int id)
        {
            // Throws before any data is read if the batch is held under an application lock, so a
            // checked-out batch is never loaded.
            ValidateCheckOut(id);

            record.Get(id);
            // Built after record.Get so the collection sees the loaded ID and reads the batch's
            // existing lines. The parameterless constructor builds it while ID is still 0, so no
            // lines are queried.
            detail = new JournalBatchDetailCollection(this);
        }

        /// <summary>
        /// Gets or sets the journal batch number.
        /// </summary>
        public string Code { get { return record.cBatchNo; } set { record.cBatchNo = value; } }

        /// <summary>
        /// Gets or sets the journal batch description.
        /// </summary>
        public string Description { get { return record.cBatchDesc; } set { record.cBatchDesc = value; } }

        /// <summary>
        /// Gets or sets the journal batch reference. This reference is assigned to each journal entry contained in the batch when the entries are processed (posted to the ledger).
        /// </summary>
        public string Reference { get { return record.cBatchRef; } internal set { record.cBatchRef = value; } }

        /// <summary>
        /// Gets or sets the transaction code associated with this document. This code is assigned to each detail record contained in the batch when the entries are processed (posted to the ledger).
        /// </summary>
        public TransactionCode TransactionCode
        {
            get
            {
                // Built from iTrCodeID on first read; an ID of 0 leaves it null.
                if (tranCode == null)
                    if (record.iTrCodeID > 0)
                        tranCode = new TransactionCode(record.iTrCodeID);
                return tranCode;
            }
            set
            {
                // The value passes RejectUnsaved before its ID is copied; null clears the stored
                // ID to 0.
                RecordBase.RejectUnsaved(value);
                if (value == null)
                    record.iTrCodeID = 0;
                else
                    record.iTrCodeID = value.ID;
                tranCode = value;
            }
        }

        /// <summary>
        /// Sets or gets the transaction code identifier. This value is returned by the <see cref="TransactionCode.ID"/> property of the <see cref="TransactionCode"/> object.
        /// </summary>
        public int TransactionCodeID
        {
            get { return record.iTrCodeID; }
            set
            {
                // Only a changed ID drops the cached object, so assigning the same ID keeps it;
                // the next TransactionCode read rebuilds it from the new ID.
                if (value != record.iTrCodeID)
                {
                    record.iTrCodeID = value;
                    tranCode = null;
                }
            }
        }

        /// <summary>
        /// Sets or gets the processing agent (owner of the document).
        /// </summary>
        public Agent Owner
        {
            get
            {
                // Same lazy pattern as TransactionCode, keyed on iAgentBatchCreated.
                if (agent == null)
                    if (record.iAgentBatchCreated > 0)
                        agent = new Agent(record.iAgentBatchCreated);
                return agent;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                if (value == null)
                    record.iAgentBatchCreated = 0;
                else
                    record.iAgentBatchCreated = value.ID;
                agent = value;
            }
        }

        /// <summary>
        /// Sets or gets the processing agent's identifier (owner of the document). This value is returned by the <see cref="Agent.ID"/> property of the <see cref="Agent"/> object.
        /// </summary>
        public int OwnerID
        {
            get { return record.iAgentBatchCreated; }
            set
            {
                // Clears the cached Owner only when the ID differs, so the next read builds the
                // matching agent.
                if (value != record.iAgentBatchCreated)
                {
                    record.iAgentBatchCreated = value;
                    agent = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the batch will be emptied after all it's valid entries have been processed.
        /// </summary>
        public bool DoClearAfterPost { get { return record.bClearBatch; } set { record.bClearBatch = value; } }

        /// <summary>
        /// Sets or gets the limit for recurring entries to be created.
        /// </summary>
        public int RepeatLimit { get { return record.iMaxRecur; } set { record.iMaxRecur = value; } }

        /// <summary>
        /// Gets the number of processed journal entries.
        /// </summary>
        public int ProcessedCount { get { return record.iBatchPosted; } }

        /// <summary>
        /// Gets the database <see cref="JournalBatchDetailCollection">detail record collection</see>.
        /// </summary>
        public JournalBatchDetailCollection Detail { get { return detail; } }

        internal protected override void OnSave()
        {
            // Description and owner are checked first, so a batch missing either fails before any
            // batch number is generated.
            RejectEmpty(Description, "A journal batch requires a description.");
            RejectNull(Owner, "A journal batch requires an owner.");
            // Only a new batch with an empty code is numbered, and only when the defaults enable
            // auto numbering. The defaults' prefix and pad length go to the generator together
            // with REF_BASE, and a code the caller supplied is always kept.
            if (!IsSaved && (Code == string.Empty))
            {
                Database.DBJrBatchDefs defs = Defaults.GeneralLedger.JournalBatches.DefsRec;
                if (defs.bAutoNumbers)
                    Code = ReferenceManager.Generate(REF_BASE, defs.cPrefix, defs.iPadLength);
            }

            // With auto numbering off, a new batch must carry its own code. FindByCode yields the
            // ID that holds this code, or -1, and RejectDuplicate receives that ID along with the
            // exception to raise.
            RejectEmpty(Code, "A journal batch requires a batch number.");
            RejectDuplicate(FindByCode(Code), new EvolutionException("Journal batch '{0}' already exists.", Code));

            // ID 0 means the header has never been inserted.
            bool inserted = ID == 0;
            if (inserted)
                record.Insert();
            else
                record.Update();

            // Runs after Insert so that ID holds the new key; an update does not run it.
            if (inserted)
                AddNewBatchPermissions();

            // Lines are saved last because each line copies the header ID when it saves and
            // rejects a header that has not been saved.
            detail.Save();
        }

        internal void ValidateCheckOut(int id)
        {
            // A true result means the batch is already locked; the network agent pair is joined as
            // Key\Value for the error message.
            if (BatchCheckout.ValidateBatchCheckOut(this, id, BatchLockType.Application))
            {
                KeyValuePair<string, string> agentName = BatchLock.NetworkAgent(this, id, BatchLockType.Application);
                string str = agentName.Key + "\\" + agentName.Value;
                throw new EvolutionException("Journal batch is already checked out to '{0}'", str);
            }
        }

        private static readonly Database.BatchPermissionsNew newBatchPermission = new Database.BatchPermissionsNew();
        /// <summary>
        /// Fills the shared static command, under a lock, with this batch's ID, a batch type code
        /// and the owner as creator, with agent ID and permission type 0, then executes it.
        /// </summary>
        private void AddNewBatchPermissions()
        {
            lock (newBatchPermission)
            {
            newBatchPermission.BatchID = ID;
            newBatchPermission.BatchType = this != null ? "J" : string.Empty;
            newBatchPermission.AgentPermCreated = OwnerID;
            newBatchPermission.AgentID = 0;
            newBatchPermission.PermissionType = (int)BatchPermissionType.AllAgentsAndGroups;
            newBatchPermission.Execute();
            }
        }

        /// <summary>
        /// Returns the table key for the batch record.
        /// </summary>
        public override int ID { get { return record.idBatches; } }
        public override long LongID { get { return record.idBatches; } }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// Sets or gets the default transaction description.
        /// </summary>
        public string DefaultDescription { get { return record.cDefDesc; } set { record.cDefDesc = value; } }

        /// <summary>
        /// Provides the record ID of the journal batch detail record that fits the search criteria. This method returns -1 when no matching record is found or the database query fails. 
        /// </summary>
        /// <param name="criteria">The search criteria.</param>
        /// <returns>Value representing the record id of the journal batch record, -1 when no record match is found or the database query failed.</returns>
        public static int Find(string criteria)
        {
            return Database.DBJrBatches.GetID(criteria);
        }

        /// <summary>
        /// Provides the record ID of the journal batch record that identifies the batch by its <see cref="Code"/>. This method returns -1 when no matching record is found.
        /// </summary>
        /// <param name="code">The batch code.</param>
        /// <returns>Value representing the record id of the journal batch record, -1 when no record match is found.</returns>
        public static int FindByCode(string code)
        {
            // Single quotes are doubled so the code fits inside the quoted literal; for example
            // O'Neil becomes cBatchNo = 'O''Neil'. A null code searches for an empty code.
            return Database.DBJrBatches.GetID(string.Format("cBatchNo = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Returns a list of journal batches. Null value is returned if the database query fails or no criteria matches are found.
        /// </summary>
        public static DataTable List(string criteria)
        {
            // Sorts by batch number when the caller gives no order.
            return List(criteria, "cBatchNo");
        }

        /// <summary>
        /// Returns a list of journal batches. Null value is returned if the database query fails or no criteria matches are found.
        /// </summary>
        public static DataTable List(string criteria, string sortOrder)
        {
            return Database.DBJrBatches.List(string.Empty, criteria, sortOrder);
        }

    }
}
