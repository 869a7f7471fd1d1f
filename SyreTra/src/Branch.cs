/*
 * Wraps one branch master record and adds a shared Global branch that exists only in memory.
 * Instances come from the record cache by ID, by code through FindByCode, or from list rows in
 * _Select, which can append Global at the end. OnSave refuses to save Global and rejects a code
 * that is already in use.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class Branch : RecordBase
  {
    public const int GLOBAL_BRANCH_ID = 0;
    static Branch()
    {
      // Code and Description are set before IsGlobal, because once IsGlobal is true, IsSaved
      // returns true and the Code setter throws.
      Global = new Branch();
      Global.Code = "(global)";
      Global.Description = "Global";
      Global.IsGlobal = true;
    }

    public static Branch Global
    {
      get;
      internal set;
    }

    private DBBranch record;
    public Branch()
    {
      record = new DBBranch();
    }

    internal override bool IsSaved
    {
      get {
        return IsGlobal || base.IsSaved;
      }
    }

    public Branch(int id)
    {
      record = (DBBranch)RecordCacheManager.Fetch(typeof(DBBranch), id);
    }

    public Branch(string code) : this(FindByCode(code)) { }

    public bool IsGlobal
    {
      get;
      private set;
    }

    public override string ToString()
    {
        if (!String.IsNullOrEmpty(this.Description))
        {
            return this.Description;
        }
        else
        {
            return base.ToString();
        }
    }

    internal Boolean ScopeExceeds(Branch branch)
    {
      return (CompareScope(this, branch) > 0);
    }

    /// <summary>
    /// Ignores the instance and compares only its two arguments: equal branches give 0, a global
    /// first argument gives 1, a global second argument gives -1, and two different non-global
    /// branches give 0. So ScopeExceeds is true only when this branch is global and the other is
    /// not.
    /// </summary>
    internal int CompareScope(Branch branchA, Branch branchB)
    {
      if (branchA.Equals(branchB)) return 0;
      if (branchA.IsGlobal) return 1;
      if (branchB.IsGlobal) return -1;

      return 0;
    }

    public static int Find(String criteria)
    {
      return DBBranch.GetID(criteria);
    }

    public static int FindByCode(String code)
    {
      // A null code is treated as empty, and single quotes are doubled inside the SQL literal, so
      // A'B is searched as 'A''B'.
      return DBBranch.GetID(String.Format("cBranchCode = '{0}'", (code ?? String.Empty).Replace("'", "''")));
    }

    public static Branch[] _Select(String criteria)
    {
      return (_Select(criteria, string.Empty, false));
    }

    public static Branch[] _Select(String criteria, string sortOrder,bool includeGlobal)
    {
      DataTable dt = List(criteria, sortOrder);
      // Convert.ToInt32 adds one slot when includeGlobal is true: 3 rows give an array of 4
      // entries, with Global at index 3.
      Branch[] tempBranches = new Branch[dt.Rows.Count + Convert.ToInt32(includeGlobal)];

      for (int i = 0; i < dt.Rows.Count; i++)
      {
        Branch tempBranch = new Branch();
        // Rows are loaded straight into the record, without going through RecordCacheManager.
        tempBranch.record.Get(dt.Rows[i]);
        tempBranches[i] = tempBranch;
      }

      //append the (global) virtual branch record, if requested
      if (includeGlobal) tempBranches[tempBranches.Length - 1] = Global;
      
      return tempBranches; 
    }

    protected internal override void OnSave()
    {
      RecordBase.RejectTrue(IsGlobal, "Cannot save changes to the virtual global branch record.");
      RejectDuplicate(FindByCode(this.Code), "Branch record with code '{0}' already exists.", Code);
    }

    public static DataTable List(String criteria)
    {
      return DBBranch.List(String.Empty, criteria);
    }

    /// <summary>
    /// Passthrough method for querying DBBranch's list option.
    /// </summary>
    /// <param name="criteria"></param>
    /// <param name="sortOrder"></param>
    /// <returns></returns>
    public static DataTable List(String criteria, String sortOrder)
    {
      return DBBranch.List(String.Empty, criteria, sortOrder);
    }

    public override int ID
    {
      get { return record.idBranch; }
    }
    public override long LongID
    {
      get { return record.idBranch; }
    }

    public String Code
    {
      get { return record.cBranchCode; }
      set { 
        // Only an unsaved branch can have its code changed, so the codes of stored branches and of
        // Global cannot change.
        RecordBase.RejectTrue(IsSaved, "Cannot change the code of an existing branch");
        record.cBranchCode = value; 
      }
    }

    public String Description
    {
      get { return record.cBranchDescription; }
      set { record.cBranchDescription = value; }
    }

    public Boolean Active 
    {
      get { return record.bBranchActive; }
      set { record.bBranchActive = value; }
    }
  }
}
