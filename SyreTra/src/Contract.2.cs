/*
 * Wraps one contract row (DBContracts) as a branch-scoped record tied to a customer account,
 * billing type, cost, units, date range and optional incident type. Property setters write
 * straight into the row and enforce field rules, with contract number and billing type frozen once
 * the row has an ID. The cached Customer and IncidentType objects are loaded lazily from the row's
 * foreign keys. Static Find and List methods build SQL criteria strings for DBContracts. OnSave
 * runs inside RecordBase.Save's transaction: it validates, fills in a missing contract number,
 * checks for duplicates and then inserts or updates.
 */
using System;
using Data = System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Represents a grouping of costs and time against a specific <see cref="Customer"/> account stretching over a time period.
    /// </summary>
    public class Contract : BranchedRecordBase
    {
        #region Private/internal

        /// <summary>
        /// Lazily created by the Account getter from iDebtorID and reused afterwards; the setter
        /// keeps it in step with iDebtorID.
        /// </summary>
        private Customer account;
        /// <summary>
        /// Cached object for iIncidentTypeID; IncidentTypeID clears it on change so the getter
        /// reloads the matching type.
        /// </summary>
        private IncidentType incidentType;
        /// <summary>
        /// Field initializers run before the base constructor, so this row already exists when
        /// BranchedRecordBase's constructor calls setBranchID to stamp the context branch.
        /// </summary>
        private DBContracts @record = new DBContracts();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Contract"/> class.
        /// </summary>
        public Contract()
        {
            // The chained assignment gives the creation date, end date and start date one shared
            // timestamp, so a fresh contract passes OnSave's EndDate < StartDate check.
            @record.dCreated = EndDate = StartDate = System.DateTime.Now;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Contract"/> class
        /// and links it to the <paramref name="Contract"/> with the specified ID.
        /// </summary>
        /// <param name="id">The ID of the <see cref="Contract"/> to link to.</param>
        public Contract(int id)
        {
            // The base constructor has already stamped the context branch ID on the row before Get
            // loads the stored contract.
            @record.Get(id);
        }
        #endregion

        #region RecordBase implementation

        /// <summary>
        /// Zero until the row is inserted; ContractNo, BillingType and OnSave use this to tell a
        /// new contract from a saved one.
        /// </summary>
        public override int ID
        {
            get { return @record.idContracts; }
        }

        public override long LongID
        {
            get { return @record.idContracts; }
        }

        #endregion

        #region IBranched implementation

        /// <summary>
        /// Backs BranchedRecordBase.BranchID, so the branch lives on the contract row itself.
        /// </summary>
        internal override int getBranchID()
        {
            return @record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            @record.BranchID = value;
        }

        #endregion

        #region Properties

        public string ContractNo
        {
            get { return @record.cContractNumber; }
            // Assigning the current value is always accepted. Any other value is refused once the
            // contract has an ID, so the number can only be chosen before the first save.
            set
            {
                if (@record.cContractNumber == value)
                    return;

                if (ID != 0)
                    throw new EvolutionException("The contract number of a saved contract may not be modified.");

                @record.cContractNumber = value;
            }
        }

        public string Reference
        {
            get { return @record.cContractReference; }
            set
            {
                if (@record.cContractReference == value)
                    return;

                @record.cContractReference = value;
            }
        }

        public string Name
        {
            get { return @record.cContractName; }
            set { @record.cContractName = value; }
        }

        public Customer Account
        {
            // Builds the Customer on first read when iDebtorID is non-zero and caches it; a zero
            // ID yields null without caching.
            get { return account ?? (@record.iDebtorID != 0 ? account = new Customer(@record.iDebtorID) : null); }
            set
            {
                // Null clears both the foreign key and the cache, which makes OnSave's RejectNull
                // check fail later.
                if (value == null)
                {
                    @record.iDebtorID = 0;
                    account = null;
                    return;
                }

                // This is reference equality, so a different Customer object for the same account
                // still rewrites the ID.
                if (value == account)
                    return;

                @record.iDebtorID = value.ID;
                account = value;
            }
        }

        public ContractBillingType BillingType
        {
            get { return (ContractBillingType)@record.iBillType; }
            set
            {
                // There is no same-value shortcut here, so any assignment on a saved contract
                // throws, even one that does not change the value.
                if (ID != 0)
                    throw new EvolutionException("The billing type of a saved contract may not be modified.");

                @record.iBillType = (int)value;
            }
        }

        public double Cost
        {
            get { return @record.fAmount; }
            set
            {
                // An unchanged value returns before the negative check. A new negative value such
                // as -5 throws; 0 is allowed.
                if (@record.fAmount == value)
                    return;

                if (value < 0)
                    throw new EvolutionException("The cost of a contract cannot be Negative!");

                @record.fAmount = value;
            }
        }

        public int Units
        {
            get { return @record.iTimeUnit; }
            set
            {
                // Zero passes here. OnSave rejects it for Time and Pack billing and forces it to
                // zero for the other billing types.
                if (value < 0)
                    throw new EvolutionException("The number of units cannot be Negative!");

                @record.iTimeUnit = value;
            }
        }

        public DateTime StartDate
        {
            get { return @record.dStartDate; }
            set
            {
                if (value == @record.dStartDate)
                    return;

                @record.dStartDate = value;
            }
        }

        public DateTime EndDate
        {
            get { return @record.dEndDate; }
            set
            {
                if (value == @record.dEndDate)
                    return;

                @record.dEndDate = value;
            }
        }

        public int IncidentTypeID
        {
            get { return @record.iIncidentTypeID; }
            set
            {
                // The cache is dropped only when the ID really changes, so setting the same ID
                // keeps the loaded IncidentType.
                if (@record.iIncidentTypeID != value)
                {
                    @record.iIncidentTypeID = value;
                    incidentType = null;
                }
            }
        }

        public IncidentType IncidentType
        {
            get
            {
                if (incidentType == null && @record.iIncidentTypeID != 0)
                {
                    incidentType = new IncidentType(@record.iIncidentTypeID);
                }

                return incidentType;
            }
            set
            {
                // Null stores a zero ID, and the getter then returns null without creating an
                // object.
                if (value == null)
                {
                    @record.iIncidentTypeID = 0;
                }
                else
                {
                    @record.iIncidentTypeID = value.ID;
                }

                incidentType = value;
            }
        }

        public bool AllowIncidentTypeOverride
        {
            get { return @record.bAllowOverride; }
            set
            {
                if (value == @record.bAllowOverride)
                    return;

                @record.bAllowOverride = value;
            }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Gets the ID of a contract matching the criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>The ID.</returns>
        public static int Find(string criteria)
        {
            return DBContracts.GetID(criteria);
        }

        /// <summary>
        /// Gets the ID of a contract by Opportunity Number.
        /// </summary>
        /// <param name="reference">The opportunity number.</param>
        /// <returns>The ID.</returns>
        public static int FindByCode(string reference)
        {
            // Null becomes empty, and single quotes are doubled for the SQL literal, so O'Neil is
            // matched as 'O''Neil'.
            return DBContracts.GetID(string.Format("cOpportunityNumber = '{0}'", (reference ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Returns a list of contracts matching the specified criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>The list</returns>
        public static Data.DataTable List(string criteria)
        {
            // The empty first argument passes no extra clause to DBContracts.List; only the
            // criteria filter the rows.
            return DBContracts.List("", criteria);
        }

        /// <summary>
        /// Returns a list of contracts matching the specified account.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <returns>The list.</returns>
        public static Data.DataTable List(Customer account)
        {
            // Delegates to the ID overload, so account.ID must be readable.
            return List(account.ID);
        }

        /// <summary>
        /// Returns a list of contracts matching the specified account ID.
        /// </summary>
        /// <param name="accountID">The account ID.</param>
        /// <returns>The list.</returns>
        public static Data.DataTable List(int accountID)
        {
            return List(string.Format("iDebtorID = {0}", accountID));
        }

        public static Data.DataTable _ListCurrentBranch(string criteria)
        {
            // With criteria "iDebtorID = 5" and context branch 3, this becomes "(iDebtorID = 5)
            // and (isnull(_rtblContracts_iBranchID, 0) in (3))". Global rows with branch 0 are
            // excluded, and empty criteria leave only the branch filter.
            return List(BranchedRecordBase.CombineBranchFilter(criteria, "_rtblContracts_iBranchID"));
        }

        public static Data.DataTable _ListCurrentBranch(int accountID)
        {
            return _ListCurrentBranch(string.Format("iDebtorID = {0}", accountID));
        }

        #endregion

        #region RecordBase overrides

        /// <summary>
        /// Attempts to save the contract to the system database.
        /// </summary>
        protected internal override void OnSave()
        {
            // First validate our properties
            RecordBase.RejectNull(Account, "A contract requires an account.");

            // Equal start and end dates are allowed; only an end date before the start date is
            // refused.
            if (EndDate < StartDate)
            {
                throw new EvolutionException("The contract start date cannot be after the contract end date.");
            }

            // Time and Pack contracts both need non-zero units; the messages differ only in
            // wording.
            if (BillingType == ContractBillingType.Pack)
                RecordBase.RejectZero(Units, "The units per pack cannot be zero, when using billing type 'Pack'.");

            if (BillingType == ContractBillingType.Time)
                RecordBase.RejectZero(Units, "The number of units cannot be zero, when using billing type 'Time'.");

            // Standard and Incident contracts, and any other value, have their units cleared so no
            // stale count is saved.
            if (BillingType != ContractBillingType.Time && BillingType != ContractBillingType.Pack)
                Units = 0;

            if (ID == 0)
            {
                // The next number comes from Defaults.GetNextOpportunityReference; an empty result
                // is caught by the next check.
                if (ContractNo.Length == 0)
                    ContractNo = Defaults.GetNextOpportunityReference();

                if (ContractNo.Length == 0)
                    throw new EvolutionException("A contract cannot be saved without a contract number.");

                // A result other than -1 means the number is already taken. Because this runs only
                // when ID is 0, an update never re-checks its own number.
                if (Opportunity.FindByCode(ContractNo) != -1)
                    throw new EvolutionException("A contract with contract number '{0}' already exists.", ContractNo);

                // Everything above runs first, so a failed check throws before any row is written,
                // and Save then rolls back.
                @record.Insert();
            }
            else
            {
                @record.Update();
            }
        }

        /// <summary>
        /// Deleting a contract is not supported.
        /// </summary>
        protected internal override void OnDelete()
        {
            // Save and Delete wrap this call in a transaction, which is rolled back before the
            // exception reaches the caller.
            throw new NotSupportedException();
        }

        #endregion

        #region enum:  ContractBillingType

        /// <summary>
        /// Represents the billing type of a specific contract.
        /// </summary>
        public enum ContractBillingType
        {
            /// <summary>
            /// Stored as an int in iBillType; the BillingType getter casts the stored value
            /// straight back to this enum.
            /// </summary>
            Standard = 1,
            Incident = 2,
            Time = 3,
            Pack = 4
        }

        #endregion
    }
}
