/*
 * Represents a bank record that has a name, a branch code and an active flag, stored through a
 * DBBankMain row. Records are loaded by id or by name. OnSave rejects an empty or duplicate name
 * before it inserts or updates. A nested enum and helper map bank account types to display
 * descriptions by position, so the two must stay in the same order.
 */
using System;

namespace SyreTra
{
    /// <summary>
    /// A class that encapsulates bank account categories
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Bank : BranchedRecordBase
    {
        #region Constructors

        public Bank()
        {
        }

        public Bank(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Despite the parameter name, the lookup matches the bank name. Quotes are doubled and a
        /// null value is treated as empty.
        /// </summary>
        public Bank(string code)
        {
            record.Get(SyreTra.Internal.Database.DBBankMain.GetID(
                String.Format("bankname = '{0}'", (code ?? String.Empty).Replace("'", "''"))));
        }
        #endregion

        #region Static methods

        public static int Find(string criteria)
        {
            return SyreTra.Internal.Database.DBBankMain.GetID(criteria);
        }

        /// <summary>
        /// Returns the id of the bank with this exact name, using the same quote escaping as the
        /// constructor.
        /// </summary>
        public static int FindByName(string name)
        {
            return Find(String.Format("BankName = '{0}'", (name ?? String.Empty).Replace("'", "''")));
        }
        #endregion

        #region RecordBase methods

        protected internal override void OnSave()
        {
            // The name checks run on both insert and update, before the database is touched.
            RejectEmpty(Name, "Bank name cannot be empty.");

            RejectDuplicate(FindByName(Name),
                new EvolutionException("A bank with name '{0}' already exists.", Name));

            if (ID == 0)
            {
                record.Insert();
            }
            else
            {
                record.Update();
            }
        }

        #endregion
        #region Database Properties

        /// <summary>
        /// Declared after the constructors, but field initialisers run before any constructor body,
        /// so record.Get in the constructors always has a row to fill.
        /// </summary>
        SyreTra.Internal.Database.DBBankMain record
            = new SyreTra.Internal.Database.DBBankMain();

        public override int ID
        {
            get
            {
                return record.Counter;
            }
        }

        public override long LongID
        {
            get
            {
                return record.Counter;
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
        /// Gets or sets the bank name
        /// </summary>        
        public string Name
        {
            get 
            {
                return record.BankName;
            }
            set
            {
                record.BankName = value;
            }
        }

        /// <summary>
        /// Gets or sets the branchCode 
        /// </summary>        
        public string BranchCode
        {
            get
            {
                return record.Branch;
            }
            set
            {
                record.Branch = value;
            }
        }

        public bool Active
        {
            // Stored as "Y" or "N". Any other stored value, including a lowercase "y", reads as
            // false.
            get { return record.ActiveBank == "Y";  }
            set { record.ActiveBank = value ? "Y" : "N"; }
        }

        /// <summary>
        /// Each value is the index of its description in typeDescription. A new member needs its
        /// description at the same position in that array.
        /// </summary>
        public enum AccountType
        {
          None           = 0,
          CurrentCheque  = 1,
          Savings        = 2,
          Transmission   = 3,
          Bond           = 4,
          SubShareABSA   = 5,
          SubShareFNB    = 6,
          CreditCard     = 7,
	      Wesbank        = 8
        }

        internal static class BankAccountTypeHelper
        {
            /// <summary>
            /// Indexes the description array directly, so a value outside 0 to 8 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public static string GetDescription(Bank.AccountType type)
            {
                return typeDescription[(int)type];
            }

            /// <summary>
            /// A linear, case-sensitive exact match. An unknown description returns None, and so
            /// does the empty string, which sits at index 0.
            /// </summary>
            public static Bank.AccountType Resolve(string description)
            {
                for (int i = 0; i < typeDescription.Length; i++)
                    if (typeDescription[i].Equals(description))
                        return (Bank.AccountType)i;
                return Bank.AccountType.None;
            }

            // Must match AccountType enumeration
            static string[] typeDescription = new string[] { "",
                                                            "Current/Cheque Account",
                                                            "Savings Account",
                                                            "Transmission Account",
                                                            "Bond Account",
                                                            "Sub-share Account (ABSA)",
                                                            "Sub-share Account (FNB)",
                                                            "FNB Credit Card (FirstCard)",
                                                            "Wesbank"
                                                           };
        }

        #endregion
    }
}
