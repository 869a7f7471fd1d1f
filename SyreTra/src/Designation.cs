/*
 * Maps one business designation record, loaded by ID or by exact description, and saves it as an
 * insert or an update after rejecting a description that is already in use. The branch ID lives on
 * the underlying record and is reached through the branch accessor overrides.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;
using System.Data;

namespace SyreTra
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class Designation : BranchedRecordBase
  {
    DBBusDesig record = new DBBusDesig();

    public Designation(){}

    public Designation(int id)
    {
      record.Get(id);
    }

    public Designation(String description)
    {
      record.Get(FindByDescription(description));
    }

    public static int Find(String criteria)
    {
      return DBBusDesig.GetID(criteria);
    }

    /// <summary>
    /// Returns the ID of a record with the descrption matching the argument
    /// </summary>
    /// <param name="description"></param>
    /// <returns></returns>
    public static int FindByDescription(String description)
    {
      // A null description is treated as empty, and single quotes are doubled so the value fits
      // inside the quoted SQL literal.
      return DBBusDesig.GetID(String.Format("cBusDesig = '{0}'", (description ?? String.Empty).Replace("'", "''")));
    }

    protected internal override void OnSave()
    {

      //reject duplicates
      RejectDuplicate(FindByDescription(this.Description), "Designation '{0}' already exists.", this.Description);

      // IsSaved chooses Update for a stored record and Insert for a new one, and this runs only
      // after the duplicate check passes.
      if (IsSaved) record.Update();
      else record.Insert();
    }

    /// <summary>
    /// Queries the business designation table and returns the set of all records matching the specified criteria.
    /// </summary>
    /// <param name="criteria"></param>
    /// <returns></returns>
    public DataTable List(String criteria)
    {
      // Uses no instance state, so any Designation returns the same result for the same criteria.
      return DBBusDesig.List(String.Empty, criteria);
    }

    public override int ID
    {
      get { return record.idBusDesig; }
    }

    public override long LongID
    {
      get { return record.idBusDesig; }
    }

    internal override int getBranchID()
    {
      return record.BranchID;
    }

    internal override void setBranchID(int value)
    {
      record.BranchID = value;
    }

    public String Description
    {
      get
      {
        return record.cBusDesig;
      }
      set
      {
        record.cBusDesig = value;
      }
    }
  }
}
