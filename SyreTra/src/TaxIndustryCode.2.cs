using System;
using System.Collections.Generic;
using System.Data;
using SyreTra.Internal;

namespace SyreTra
{
    /// <summary>
    /// A major tax industry code as available on SimplyTax
    /// </summary>
    /// <remarks>
    /// <para>
    /// For more information, refer to the SyreTra SDK documentation on
    /// SimplyTax Major Tax Industry Code.
    /// </para>
    /// </remarks>
    public class TaxIndustryCode : BranchedRecordBase
    {
        /// <summary>
        /// Always holds a record, so a default-constructed instance has ID 0 and OnSave inserts it
        /// instead of updating.
        /// </summary>
        private Internal.Database.DBMajorIndustryCodes record = new Internal.Database.DBMajorIndustryCodes();

        /// <summary>
        /// Initializes a new instance of the TaxIndustryCode class
        /// </summary>
        public TaxIndustryCode()
        {
        }

        /// <summary>
        /// Initializes a new instance of the TaxIndustryCode class based on
        /// the given database ID
        /// </summary>
        /// <param name="id">The tax industry code ID in the database</param>
        public TaxIndustryCode(int id)
        {
            // The record comes from the shared record cache and is cloned, so edits stay local to
            // this instance.
            record = (Internal.Database.DBMajorIndustryCodes)((Internal.Database.DBMajorIndustryCodes)RecordCacheManager.Fetch(typeof(Internal.Database.DBMajorIndustryCodes), id)).Clone();
        }

        /// <summary>
        /// Initializes a new instance of the TaxIndustryCode class based on
        /// the given code
        /// </summary>
        /// <param name="code">The tax industry code in the database</param>
        public TaxIndustryCode(string code)
        {
            // Single quotes are doubled so a code such as O'Neil stays inside the SQL string
            // literal. If no row matches, the record is fetched with the ID that GetID returns for
            // a miss.
            record.Get(Internal.Database.DBMajorIndustryCodes.GetID(String.Format("cMajorIndustryCode = '{0}'", code?.Replace("'", "''"))));
        }

        /// <summary>
        /// The unique database key to the tax industry code instance
        /// </summary>
        public override int ID => record.idMajorIndustryCode;

        /// <summary>
        /// The unique database key to the tax industry code instance
        /// </summary>
        public override long LongID => record.idMajorIndustryCode;

        /// <summary>
        /// Reads the branch from the underlying record so the branched base class can filter and
        /// stamp it.
        /// </summary>
        internal override int getBranchID()
        {
            return record.BranchID;
        }

        /// <summary>
        /// Writes straight to the record, so the branch is persisted only when the record is saved.
        /// </summary>
        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// The major tax industry code
        /// </summary>
        public string Code
        {
            get { return record.cMajorIndustryCode; }
            set { record.cMajorIndustryCode = value; }
        }

        /// <summary>
        /// The description of the major tax industry code
        /// </summary>
        public string Description
        {
            get { return record.cMajorIndustryDescription; }
            set { record.cMajorIndustryDescription = value; }
        }

        /// <summary>
        /// Returns the tax industry code as a string
        /// </summary>
        /// <returns>The tax industry code as a string</returns>
        public override string ToString()
        {
            // An empty code marks an unsaved or unloaded record, so the base text is used instead
            // of a half-empty description.
            if (this.Code.Length == 0)
                return base.ToString();

            return String.Format("Tax industry code {0} : {1}", this.Code, this.Description);
        }

        /// <summary>
        /// Returns the record ID of a tax industry code based on the given criteria
        /// </summary>
        /// <param name="criteria">The selection criteria</param>
        /// <returns>The record ID if found, -1 otherwise</returns>
        /// <example>
        /// <code>
        /// int id = TaxIndustryCode.Find("cMajorIndustryCode = 'AAA'");
        /// if (id != -1)
        /// {
        /// 	TaxIndustryCode taxIc = new TaxIndustryCode(id);
        /// 	// Additional code
        /// }
        /// 
        /// // or simply:
        /// TaxIndustryCode tsIc = TaxIndustryCode.Get("cMajorIndustryCode = 'AAA'");
        /// if (tsIc != null)
        /// {
        /// 	// Additional code
        /// }
        /// </code>
        /// </example>
        public static int Find(string criteria)
        {
            return Internal.Database.DBMajorIndustryCodes.GetID(criteria);
        }

        /// <summary>
        /// Returns the record ID of a tax industry code based on the given code
        /// </summary>
        /// <param name="code">Tax industry code</param>
        /// <returns>The record ID if found, -1 otherwise</returns>
        /// <example>
        /// <code>
        /// int id = TaxIndustryCode.FindByCode("AAA");
        /// if (id != -1)
        /// {
        /// 	TaxIndustryCode tsIc = new TaxIndustryCode(id);
        /// 	// Additional code
        /// }
        /// 
        /// // or simply:
        /// TaxIndustryCode tsIc = TaxIndustryCode.GetByCode("AAA");
        /// if (tsIc != null)
        /// {
        /// 	// Additional code
        /// }
        /// </code>
        /// </example>
        public static int FindByCode(string code)
        {
            // Doubling the quotes turns A'B into cMajorIndustryCode = 'A''B', which still matches
            // the literal code.
            return Find(String.Format("cMajorIndustryCode = '{0}'", code?.Replace("'", "''")));
        }

        /// <summary>
        /// Returns a tax industry code instance based on the given criteria
        /// </summary>
        /// <param name="criteria">Selection criteria</param>
        /// <returns>A tax industry code instance matching the given
        /// criteria, null if no such record was found</returns>
        public static TaxIndustryCode Get(string criteria)
        {
            int id = Find(criteria);
            // Find reports a miss as -1, so callers get null instead of an instance over a missing
            // row.
            if (id == -1)
                return null;

            return new TaxIndustryCode(id);
        }

        /// <summary>
        /// Returns a tax industry code instance based on the given tax industry code
        /// </summary>
        /// <param name="code">Tax industry code</param>
        /// <returns>A tax industry code instance, where Code matches the given
        /// code, null if no such record was found</returns>
        public static TaxIndustryCode GetByCode(string code)
        {
            int id = FindByCode(code);
            if (id == -1)
                return null;

            return new TaxIndustryCode(id);
        }

        /// <summary>
        /// Selects a list of tax industry code instances based on the given criteria
        /// </summary>
        /// <remarks>
        /// <para>
        /// To query specific columns, use the List method instead.
        /// </para>
        /// </remarks>
        /// <param name="criteria">Selection criteria</param>
        /// <returns>An array of TaxIndustryCode instances</returns>
        public static TaxIndustryCode[] _Select(string criteria)
        {
            // An empty sort order leaves the row order to the database.
            return _Select(criteria, String.Empty);
        }

        /// <summary>
        /// Selects a list of tax industry code instances based on the given criteria
        /// </summary>
        /// <remarks>
        /// <para>
        /// To query specific columns, use the List method instead.
        /// </para>
        /// </remarks>
        /// <param name="criteria">Selection criteria</param>
        /// <param name="sortOrder">Sort order criteria</param>
        /// <returns>An array of TaxIndustryCode instances</returns>
        public static TaxIndustryCode[] _Select(string criteria, string sortOrder)
        {
            // Rows are loaded in one query and each row is copied into its own record, skipping a
            // fetch per ID.
            DataTable data = List(criteria, sortOrder);

            TaxIndustryCode[] taxIc = new TaxIndustryCode[data.Rows.Count];
            for (int i = 0; i < data.Rows.Count; i++)
            {
                TaxIndustryCode tsIc = new TaxIndustryCode();
                tsIc.record.Get(data.Rows[i]);
                taxIc[i] = tsIc;
            }

            return taxIc;
        }

        /// <summary>
        /// Saves the current tax industry code to the database
        /// </summary>
        protected internal override void OnSave()
        {
            // The duplicate check runs before the write, so a second code with the same text is
            // rejected on both insert and update.
            TestDuplicate(FindByCode(this.Code), "A major tax industry code '{0}' already exists.", this.Code);

            // An ID of 0 means the record has never been stored.
            if (this.ID == 0)
            {
                record.Insert();
            }
            else
            {
                record.Update();
                // The cached record is reloaded, so later instances see the saved values.
                RecordCacheManager.Fetch(typeof(Internal.Database.DBMajorIndustryCodes), this.ID, true);
            }
        }

        /// <summary>
        /// Deletes the current tax industry code from the database
        /// </summary>
        /// <exception cref="NotImplementedException">Always thrown</exception>
        protected internal override void OnDelete()
        {
            // Deleting tax industry codes is not supported through this class.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Lists all tax industry code conforming to the given selection criteria
        /// </summary>
        /// <param name="criteria">Selection criteria</param>
        /// <returns>DataTable containing tax industry code values conforming to
        /// the given selection criteria</returns>
        /// <example>
        /// <code>
        /// DataTable dataTable = TaxIndustryCode.List("iMajorTaxIndustryCodeID = " + taxIc.ID);
        /// foreach (DataRow dataRow in dataTable.Rows)
        /// {
        /// 	// Do something with the record
        /// }
        /// </code>
        /// </example>
        public static DataTable List(string criteria)
        {
            // The empty first argument leaves the column list to the default of the database
            // layer.
            return Internal.Database.DBMajorIndustryCodes.List("", criteria);
        }

        /// <summary>
        /// Lists all tax industry code conforming to the given selection criteria, and
        /// sorted according to the given criteria
        /// </summary>
        /// <param name="criteria">Selection criteria</param>
        /// <param name="sortOrder">Sort order according to which the record need
        /// to be sorted</param>
        /// <returns>DataTable containing tax industry code values conforming to
        /// the given selection criteria</returns>
        /// <example>
        /// <code>
        /// DataTable dataTable = TaxIndustryCode.List("iMajorTaxIndustryCodeID = " + taxIc.ID, "Sales desc");
        /// foreach (DataRow dataRow in dataTable.Rows)
        /// {
        /// 	// Do something with the record
        /// }
        /// </code>
        /// </example>
        public static DataTable List(string criteria, string sortOrder)
        {
            return Internal.Database.DBMajorIndustryCodes.List("", criteria, sortOrder);
        }

        /// <summary>
        /// Lists all tax industry codes of the current branch conforming to the given selection criteria
        /// </summary>
        /// <param name="criteria">Selection criteria</param>
        /// <returns>DataTable containing tax industry code values conforming to
        /// the given selection criteria</returns>
        public static DataTable _ListCurrentBranch(string criteria)
        {
            // The branch filter is ANDed onto the caller's criteria through the branch column of
            // this table.
            return List(BranchedRecordBase.CombineBranchFilter(criteria, "_etblMajorIndustryCodes_iBranchID"));
        }

        /// <summary>
        /// Clone gives a copy that saves as a new row.
        /// </summary>
        internal virtual TaxIndustryCode Clone()
        {
            TaxIndustryCode clone = (TaxIndustryCode)MemberwiseClone();
            // The record is cloned as well, so edits to the copy never reach the original's
            // record.
            clone.record = (Internal.Database.DBMajorIndustryCodes)record.Clone();
            // Clearing the key makes OnSave insert the copy instead of overwriting the source row.
            clone.record.idMajorIndustryCode = 0;
            return clone;
        }

    }
}
