/*
 * Maps one business department record, loaded by ID or by exact description, and saves it as an
 * insert or an update once no other record holds the same description. The branch ID lives on the
 * underlying record and is reached through the branch accessor overrides.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;
using System.Data;

namespace SyreTra
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class Department : BranchedRecordBase
  {
    DBBusDept record = new DBBusDept();

    public Department() { }

    public Department(int id)
    {
      record.Get(id);
    }

    public Department(String description)
    {
      record.Get(FindByDescription(description));
    }

    public static int Find(String criteria)
    {
      return DBBusDept.GetID(criteria);
    }

    /// <summary>
    /// Returns the ID of a record with the descrption matching the argument
    /// </summary>
    /// <param name="description"></param>
    /// <returns></returns>
    public static int FindByDescription(String description)
    {
      // A null description becomes empty, and each single quote is doubled so the value stays
      // inside the quoted SQL literal.
      return DBBusDept.GetID(String.Format("cBusDept = '{0}'", (description ?? String.Empty).Replace("'", "''")));
    }

    protected internal override void OnSave()
    {

      //reject duplicates
      RejectDuplicate(FindByDescription(this.Description), "Department '{0}' already exists.", this.Description);

      // Runs only when the duplicate check passes; a stored record is updated and a new one is
      // inserted.
      if (IsSaved) record.Update();
      else record.Insert();
    }

    /// <summary>
    /// Queries the business Department table and returns the set of all records matching the specified criteria.
    /// </summary>
    /// <param name="criteria"></param>
    /// <returns></returns>
    public DataTable List(String criteria)
    {
      // Reads no instance state, so the result depends only on the criteria.
      return DBBusDept.List(String.Empty, criteria);
    }

    public override int ID
    {
      get { return record.idBusDept; }
    }

    public override long LongID
    {
      get { return record.idBusDept; }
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
        return record.cBusDept;
      }
      set
      {
        record.cBusDept = value;
      }
    }
  }
}
