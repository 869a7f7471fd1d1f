/*
 * Stores a customer service contract in its database record and enforces its rules on save.
 * Contract number and billing type are fixed once saved, and cost and units cannot go negative.
 * OnSave checks account, dates and units for the billing type, then inserts a new contract, with a
 * generated number if none was given, or updates a saved one. Account and IncidentType are loaded
 * lazily from their record IDs and cached.
 */
using System;
using System.Data;
using SyreTra.Internal;
using DBTypes = SyreTra.Internal.Database;

namespace SyreTra
{
    public class Contract : BranchedRecordBase
    {
        private DBTypes.DBContracts record = new DBTypes.DBContracts();

        #region Static Methods

        public static int Find(string criteria)
        {
            return DBTypes.DBContracts.GetID(criteria);
        }

        public static int FindByCode(string reference)
        {
            // Single quotes are doubled so the number stays inside the criteria's string literal;
            // a null reference is formatted as an empty value.
            return Find(string.Format("cOpportunityNumber = '{0}'", reference == null ? null : reference.Replace("'", "''") ));
        }

        public static DataTable List(string criteria)
        {
            return DBTypes.DBContracts.List("", criteria);
        }

        /// <summary>
        /// Lists the contracts matching the criteria, limited to the current context branch.
        /// </summary>
        public static DataTable _ListCurrentBranch(string criteria)
        {
            // Limits the results to the context branch; global contracts are excluded.
            return List(CombineBranchFilter(criteria, "_rtblContracts_iBranchID"));
        }

        #region Typed list accessors

        public static DataTable List(Customer account)
        {
            return List(account.ID);
        }

        public static DataTable List(int accountID)
        {
            return List(string.Format("iDebtorID = {0}", accountID));
        }

        public static DataTable _ListCurrentBranch(int accountID)
        {
            return _ListCurrentBranch(string.Format("iDebtorID = {0}", accountID));
        }

        #endregion

        #endregion
        
        #region Constructors

        public Contract()
        {
            // A new contract is created, starts and ends at the current time until dates are set.
            record.dCreated = StartDate = EndDate = DateTime.Now;
        }

        public Contract(int id)
        {
            // Loads the record with the given key.
            record.Get(id);
        }

        #endregion

        public enum ContractBillingType
        {
            Standard = 1,
            Incident = 2,
            Time = 3,
            Pack = 4
        }

        public override int ID
        {
            get { return record.idContracts; }
        }

        public override long LongID
        {
            get { return record.idContracts; }
        }
        
        /// <summary>
        /// Reads the underlying BranchID.
        /// </summary>
        /// <returns></returns>
        internal override int getBranchID()
        {
            return record.BranchID;
        }

        /// <summary>
        /// Writes to the underlying BranchID.
        /// </summary>
        /// <param name="value"></param>
        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        public string ContractNo
        {
            get { return record.cContractNumber; }
            set 
            {
                // Assigning the current number again is allowed even after save.
                if (record.cContractNumber == value)
                    return;

                if (ID != 0)
                    throw new EvolutionException("The contract number of a saved contract may not be modified.");
                    
                record.cContractNumber = value; 
            }
        }

        public string Reference
        {
            get { return record.cContractReference; }
            set 
            { 
                if (record.cContractReference == value)
                    return;

                record.cContractReference = value; 
            }
        }

        public string Name
        {
            get { return record.cContractName; }
            set { record.cContractName = value; }
        }

        private Customer account ;
        public Customer Account
        {
            get
            {
                // Loaded on first read and cached; an iDebtorID of 0 gives null.
                if (account == null)
                {
                    if (record.iDebtorID != 0)
                        account = new Customer(record.iDebtorID);
                }

                return account;
            }
            set
            {
                if (value == null)
                {
                    record.iDebtorID = 0;
                    account = null;
                }
                else
                {
                    // Reference comparison: a different object for the same customer is still
                    // assigned.
                    if (value == account)
                        return;

                    record.iDebtorID = value.ID;
                    account = value;
                }
            }
        }

        public ContractBillingType BillingType
        {
            get { return (ContractBillingType) record.iBillType; }
            set 
            {
                // Unlike ContractNo, even assigning the same billing type throws once the contract
                // is saved.
                if( ID != 0 )
                    throw new EvolutionException("The billing type of a saved contract may not be modified.");
                record.iBillType = (int) value; 
            }
        }

        public double Cost
        {
            get { return record.fAmount; }
            set 
            {
                if( record.fAmount == value )
                    return;

                // Zero is allowed; only negative costs are rejected.
                if( value < 0 )
                    throw new EvolutionException("The cost of a contract cannot be Negative!");
                record.fAmount = value; 
            }
        }

        public int Units
        {
            get { return record.iTimeUnit; }
            set 
            {
                if( value < 0 )
                    throw new EvolutionException("The number of units cannot be Negative!");
                record.iTimeUnit = value; 
            }
        }

        public DateTime StartDate
        {
            get{ return record.dStartDate; }
            set 
            {
                if( value == record.dStartDate )
                    return;

                record.dStartDate = value; 
            }
        }

        public DateTime EndDate
        {
            get { return record.dEndDate; }
            set 
            {
                if( value == record.dEndDate )
                    return;

                record.dEndDate = value; 
            }
        }

        public int IncidentTypeID
        {
            get { return record.iIncidentTypeID; }
            set
            {
                // Changing the ID drops the cached IncidentType so the next read loads the new
                // one.
                if (record.iIncidentTypeID != value)
                {
                    record.iIncidentTypeID = value;
                    incidentType = null;
                }
            }
        }

        private IncidentType incidentType ;
        public IncidentType IncidentType
        {
            get
            {
                // Loaded on first read when an ID is set and cached afterwards.
                if (incidentType == null)
                    if (record.iIncidentTypeID != 0)
                        incidentType = new IncidentType(record.iIncidentTypeID);

                return incidentType;
            }
            set
            {
                // Null clears the ID; otherwise both the ID and the cache come from value.
                if (value == null)
                    record.iIncidentTypeID = 0;
                else
                {
                    record.iIncidentTypeID = value.ID;
                }

                incidentType = value;
            }
        }

        public bool AllowIncidentTypeOverride
        {
            get { return record.bAllowOverride; }
            set 
            {
                if( value == record.bAllowOverride )
                    return;

                record.bAllowOverride = value; 
            }
        }

        protected internal override void OnSave()
        {
            // The checks run in order, so the first failing rule decides the message; an end date
            // equal to the start date is allowed.
            RecordBase.RejectNull(Account, "A contract requires an account.");            
            if (EndDate < StartDate)
                throw new EvolutionException("The contract start date cannot be after the contract end date.");

            if( BillingType == ContractBillingType.Pack )
                RecordBase.RejectZero( Units, "The units per pack cannot be zero, when using billing type 'Pack'.");

            if( BillingType == ContractBillingType.Time )
                RecordBase.RejectZero( Units, "The number of units cannot be zero, when using billing type 'Time'.");

            // Standard and Incident contracts carry no units, so any value entered is cleared,
            // e.g. Standard with Units 5 saves 0.
            if( BillingType != ContractBillingType.Time && BillingType != ContractBillingType.Pack) 
                Units = 0;

            if (ID == 0)
            {
                // A blank number on a new contract is filled from the next opportunity reference;
                // if that is also blank the save fails.
                if (ContractNo.Length == 0)
                    ContractNo = Defaults.GetNextOpportunityReference();

                if (ContractNo.Length == 0)
                    throw new EvolutionException("A contract cannot be saved without a contract number.");

                if (Opportunity.FindByCode(ContractNo) != -1)
                    throw new EvolutionException("A contract with contract number '{0}' already exists.", ContractNo);

                // ID 0 marks a new record, which is inserted; saved records are updated.
                record.Insert();
            }
            else
            {
                record.Update();
            }
        }

        protected internal override void OnDelete()
        {
            // Contracts cannot be deleted; Delete rolls back and rethrows this.
            throw new NotSupportedException();
        }
    }
}
