/*
 * Represents a settlement terms record: a code, a description, the number of days, a discount
 * percentage and the ageing base. The record is loaded by id or by code, and saved through the
 * RecordBase OnSave hook. A code is unique and is checked only when a new record is inserted. Once
 * a record is saved its code cannot change, which keeps that single check enough. The static Find
 * and Get helpers return -1 or null when nothing matches, while the string constructor throws.
 */
using System;
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
    public class SettlementTerms : BranchedRecordBase
    {
        #region Private Fields

        /// <summary>
        /// Every property reads from and writes to this row. A new instance holds an unsaved row
        /// whose id is 0.
        /// </summary>
        private DBSettlementTerms record = new DBSettlementTerms();

        #endregion

        #region Construction

        public SettlementTerms()
        {
        }

        public SettlementTerms(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Single quotes are doubled so the code can be embedded as a SQL string literal. A null
        /// code is treated as empty. A missing code throws, unlike GetByCode, which returns null.
        /// </summary>
        public SettlementTerms(string code)
        {
            int id = DBSettlementTerms.GetID(String.Format(
                "cSettlementcode = '{0}'", (code ?? String.Empty).Replace("'", "''")));
            if (id == -1)
                throw new EvolutionException(
                    "Settlement terms with code '{0}' does not exist.", code);
            record.Get(id);
        }

        #endregion
            
        #region RecordBase methods

        protected internal override void OnSave()
        {
            // Only new records are checked for a duplicate code before the insert. Updates skip
            // the check because the Code setter refuses changes on saved records.
            if (ID == 0)
            {
                if (FindByCode(Code) != -1)
                    throw new EvolutionException(
                        "Settlement terms with code '{0}' already exists.", Code);

                record.Insert();
            }
            else
            {
                record.Update();
            }
        }

        /// <summary>
        /// An instance method that uses no instance state. It passes an empty join and the caller's
        /// criteria unchanged.
        /// </summary>
        public DataTable List(string criteria)
        {
            return DBSettlementTerms.List(String.Empty, criteria);
        }

        public static int Find(string criteria)
        {
            return DBSettlementTerms.GetID(criteria);
        }

        /// <summary>
        /// Escapes quotes the same way the string constructor does, and returns -1 when no record
        /// has the code.
        /// </summary>
        public static int FindByCode(string code)
        {
            return Find(String.Format("cSettlementCode = '{0}'", (code ?? String.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Returns null instead of throwing when the criteria matches nothing.
        /// </summary>
        public static SettlementTerms Get(string criteria)
        {
            int id = Find(criteria);
            if (id == -1) return null;
            return new SettlementTerms(id);
        }

        public static SettlementTerms GetByCode(string code)
        {
            int id = FindByCode(code);
            if (id == -1) return null;
            return new SettlementTerms(id);
        }


        #endregion

        #region Database Properties

        public override int ID
        {
            get
            {
                return record.idSettlementTerms;
            }
        }

        public override long LongID
        {
            get
            {
                return record.idSettlementTerms;
            }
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
        /// A short code by which the settlement terms can be easily referenced.
        /// </summary>
        public string Code
        {
            get
            {
                return record.cSettlementCode;
            }
            set
            {
                // Assigning the same value again is allowed. Only a real change on a saved record
                // (ID other than 0) throws.
                if (ID != 0 && record.cSettlementCode != value)
                    throw new EvolutionException(
                        "The code of an existing settlement terms record cannot be changed");

                record.cSettlementCode = value;
            }
        }
        
        /// <summary>
        /// The full description of the settlement terms
        /// </summary>
        public string Description
        {
            get
            {
                return record.cSettlementDescription;
            }
            set
            {
                record.cSettlementDescription = value;
            }
        }
        
        /// <summary>
        /// The number of days allowed before payment is expected.
        /// </summary>
        public int Days
        {
            get
            {
                return record.iSettlementDays;
            }
            set
            {
                record.iSettlementDays = value;
            }
        }
        
        /// <summary>
        /// If the customer has a settlement discount, 
        /// this amount is the percentage by which the 
        /// amount due will be decreased if settled 
        /// within the settlement days.
        /// </summary>
        public double DiscountPercentage
        {
            get
            {
                return record.fSettlementDisc;
            }
            set
            {
                // The bounds are inclusive: 0 and 100 are accepted, while 100.5 or -1 throws.
                if (value > 100 || value < 0)
                    throw new EvolutionException(
                        "'{0}' is invalid as a settlement discount percentage.  Acceptable values: 0-100.", value);

                record.fSettlementDisc = value;
            }
        }

        public AgeingDate Base
        {
            get
            {
                // Stored as the integer value of the enum in iPaymentMethod. No range check is
                // made in either direction.
                return (AgeingDate)record.iPaymentMethod;
            }
            set
            {
                record.iPaymentMethod = (int)value;
            }
        }
        #endregion
    }
}
