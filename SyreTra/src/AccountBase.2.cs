using System;

using SyreTra;


namespace SyreTra
{
  public abstract class AccountBase : BranchedRecordBase
  {
    /// <summary>
    /// The Evolution module this account belongs to.
    /// </summary>
    public abstract Module Module { get; }

    /// <summary>
    /// The unique code of the account in the module.
    /// </summary>
    public abstract string Code { get; set; }

    /// <summary>
    /// The description providing a friendly name for the account.
    /// </summary>
    public abstract string Description { get; set; }

    /// <summary>
    /// Indicates if the account is active and available for transactions.
    /// </summary>
    public abstract bool Active { get; set; }

    /// <summary>
    /// Fires before the record is about to be saved.
    /// </summary>
    /// <remarks>Implementations must be aware that a save can either be an insert or an update. Whichever the case, use the IsNew property to determine which it is.</remarks>
    protected internal override void OnSave()
    {
      try
      {
        // BeginTran reports whether this call opened a new transaction; when it joined one already
        // open, the caller that opened it owns the commit.
        bool beginNew = DatabaseContext.BeginTran();

        base.OnSave();

        // Commit only when this call opened the transaction, so a save nested inside a larger
        // operation commits or fails with that operation.
        if (beginNew)
          DatabaseContext.CommitTran();
      }
      catch (Exception ex)
      {
        // Any failure rolls back the whole transaction, including an outer one this call only
        // joined, and then the exception is rethrown.
        DatabaseContext.RollbackTran();
        throw ex;
      }
    }

    /// <summary>
    /// Fires before the record is about to be deleted.
    /// </summary>
    /// <remarks>All implementations should override this method to attempt to check invariants before the record is deleted. e.g. checking records in child tables, etc.</remarks>
    protected internal override void OnDelete()
    {
      try
      {
        bool beginNew = DatabaseContext.BeginTran();

        // Same transaction ownership rules as the save path.
        base.OnDelete();

        if (beginNew)
          DatabaseContext.CommitTran();
      }
      catch (Exception ex)
      {
        DatabaseContext.RollbackTran();
        throw ex;
      }
    }

    /// <summary>
    /// Returns a string representation of the account.
    /// </summary>
    /// <remarks>This is a primitive String representation that can be used for debugging.</remarks>
    public override string ToString()
    {
      // A null or empty Code prints as "(Unknown)" so new records still give a readable label.
      return string.Format("{0}: {1}", this.GetType().Name, string.IsNullOrEmpty(this.Code) ? "(Unknown)" : this.Code);
    }

    #region -- Helper methods (SQLTypes) --

    internal static bool IsNullOrZero(System.Data.SqlTypes.SqlInt32 value)
    {
      // SQL NULL and 0 count the same here; the Value property is read only after IsNull is false.
      return value.IsNull || value.Value == 0;
    }

    #endregion

  }
}
