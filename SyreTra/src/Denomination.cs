/*
 * Wraps one retail denomination database record, read through DBRetailDenomination and tied to a
 * branch through BranchedRecordBase. Instances are loaded by ID or by code. The static helpers
 * either return IDs and DataTables, or return null when nothing matches. Saving and deleting throw
 * NotSupportedException, so through this class denominations are read-only. The internal setters
 * only change the in-memory record.
 */
using System;
using System.Data;
using SyreTra.Internal.Database;
using DB = SyreTra.Internal.Database;
using System.Runtime.InteropServices;

namespace SyreTra
{
   /// <summary>
   /// Represents a retail denomination 
   /// </summary>
   [ClassInterface(ClassInterfaceType.AutoDual)]
   public class Denomination : BranchedRecordBase
   {
      /// <summary>
      /// The backing row. Every property reads and writes this object directly.
      /// </summary>
      internal DBRetailDenomination record = new DBRetailDenomination();

      /// <summary>
      /// Constructs a new initialised retail denomination record.
      /// </summary>
      public Denomination()
      {
         // A new denomination starts active. Every other field keeps the default of
         // DBRetailDenomination.
         this.record.bActive = true;
      }

      /// <summary>
      /// Constructs a retail denomination record based on an existing retail Denomination 
      /// </summary>
      /// <param name="id">Retail Denomination ID</param>
      public Denomination(int id)
      {
         // Loads the row with this ID. This constructor does not check whether the ID exists.
         this.record.Get(id);
      }

      /// <summary>
      /// Constructs a retail denomination record based on an existing retail Denomination 
      /// </summary>
      /// <param name="code">Retail Denomination Code</param>
      public Denomination(string code)
      {
         // Single quotes in the code are doubled before being placed in the filter, so a code of
         // O'X becomes cDenominationCode = 'O''X'. A null code is treated as an empty code.
         int id = DBRetailDenomination.GetID(string.Format("cDenominationCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
         // Unlike GetByCode, which returns null, this constructor throws when the code is not
         // found.
         if (id == -1)
            throw new EvolutionException("Denomination with code '{0}' does not exist.", code);
         record.Get(id);
      }

      /// <summary>
      /// See <see cref="RecordBase.OnSave"/>
      /// </summary>
      protected internal override void OnSave()
      {
         // Denominations cannot be written through this class. Any Save that reaches OnSave throws
         // NotSupportedException.
         throw new NotSupportedException();
      }

      /// <summary>
      /// See <see cref="RecordBase.OnDelete"/>
      /// </summary>
      protected internal override void OnDelete()
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// Returns a <see cref="System.Data.DataTable"/> containing a list of retail denominations
      /// matching the specified critera.
      /// </summary>
      /// <param name="criteria">Filter criteria.</param>
      /// <returns>Returns a <see cref="System.Data.DataTable"/> containing a list of retail denominations
      /// matching the specified critera.</returns>
      public static DataTable List(string criteria)
      {
         // The first argument passed to DBRetailDenomination.List is empty. The caller's criteria
         // string goes into the filter unchanged.
         return DB.DBRetailDenomination.List(string.Empty, criteria);
      }

      /// <summary>
      /// Returns a <see cref="System.Data.DataTable"/> containing a list of retail denominations
      /// of the current branch matching the specified critera.
      /// </summary>
      /// <param name="criteria">Filter criteria.</param>
      /// <returns>Returns a <see cref="System.Data.DataTable"/> containing a list of retail denominations
      /// matching the specified critera.</returns>
      public static DataTable _ListCurrentBranch(string criteria)
      {
         // Adds the current branch condition on _retDenomination_iBranchID to the caller's
         // criteria before listing.
         return  List(BranchedRecordBase.CombineBranchFilter(criteria, "_retDenomination_iBranchID"));
      }

      /// <summary>
      /// Searches for the first occurence of a retail denomination matching the specified criteria.
      /// </summary>
      /// <param name="criteria">Filter criteria.</param>
      /// <returns>Returns the ID of the matching retail denomination, or -1 if no match is found.</returns>
      public static int Find(string criteria)
      {
         // The criteria string is passed through as-is, so callers must quote and escape their own
         // values. FindByCode does this for codes.
         return DB.DBRetailDenomination.GetID(criteria);
      }

      /// <summary>
      /// Searches for the first occurence of a retail denomination matching the specified denomination code.
      /// </summary>
      /// <param name="code">Denomination code.</param>
      /// <returns>Returns the ID of the matching retail denomination, or -1 if no match is found.</returns>
      public static int FindByCode(string code)
      {
         // Uses the same quote-doubling and null handling as the code constructor.
         return Find(string.Format("cDenominationCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
      }

      /// <summary>
      /// Returns a <see cref="Denomination"/> of the first occurence of a Denomination matching the specified criteria.
      /// </summary>
      /// <param name="criteria">Filter criteria.</param>
      /// <returns>Returns the first occurence of a retail denomination of the matching criteria </returns>
      public static Denomination Get(string criteria)
      {
         // Returns null rather than throwing when no row matches. The record is then loaded a
         // second time by its ID.
         int id = Find(criteria);
         if (id == -1)
            return null;
         return new Denomination(id);
      }

      /// <summary>
      /// Returns a <see cref="Denomination"/> of the first occurence of a Denomination matching the specified denomination code.
      /// </summary>
      /// <param name="code">Denomination Code.</param>
      /// <returns>Returns the first occurence of a retail denomination of the matching denomination code </returns>
      public static Denomination GetByCode(string code)
      {
         int id = FindByCode(code);
         if (id == -1)
            return null;
         return new Denomination(id);
      }

      /// <summary>
      /// See <see cref="RecordBase.ID"/>.
      /// </summary>
      public override int ID
      {
         get
         {
            // ID and LongID both come from idDenomination, widened to long for LongID.
            return this.record.idDenomination;
         }
      }

      /// <summary>
      /// See <see cref="RecordBase.LongID"/>.
      /// </summary>
      public override long LongID
      {
         get
         {
            return this.record.idDenomination;
         }
      }

      /// <summary>
      /// See <see cref="BranchedRecordBase.getBranchID"/>.
      /// </summary>
      /// <returns></returns>
      internal override int getBranchID()
      {
         return record.BranchID;
      }

      /// <summary>
      /// See <see cref="BranchedRecordBase.setBranchID"/>.
      /// </summary>
      /// <param name="value"></param>
      internal override void setBranchID(int value)
      {
         record.BranchID = value;
      }

      #region Properties

      /// <summary>
      /// Gets/sets the code mapping of the denomination.
      /// </summary>
      public string Code
      {
         get
         {
            return this.record.cDenominationCode;
         }
         internal set
         {
            // After the record has an ID, only assigning the same code is allowed. While ID is 0
            // the code can be set freely.
            if (ID != 0 && record.cDenominationCode != value)
               throw new EvolutionException("An existing retail denomination code cannot be changed");
            this.record.cDenominationCode = value;
         }
      }

      /// <summary>
      /// Gets/sets the multiple mapping of the Denomination.
      /// </summary>
      public double Multiple
      {
         get
         {
            return this.record.mMultiple;
         }
         internal set
         {
            // The value is stored only when ID is non-zero. On a new, unloaded record an assigned
            // multiple is silently ignored.
            if (ID != 0)
               this.record.mMultiple = value;
         }
      }
      /// <summary>
      /// Gets/sets whether the denomination is a coin.
      /// </summary>
      public bool IsCoin
      {
         get
         {
            return this.record.bIsCoin;
         }
         internal set
         {
            // This setter and the Active setter apply no checks and change only the in-memory
            // record.
            this.record.bIsCoin = value;
         }
      }

      /// <summary>
      /// Gets/sets the active flag.
      /// </summary>
      public bool Active
      {
         get
         {
            return this.record.bActive;
         }
         internal set
         {
            this.record.bActive = value;
         }
      }
      #endregion
   }
}
