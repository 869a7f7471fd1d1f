/*
 * Records a cashier's cash-up for one agent session and saves it. Entries are added per counted
 * denomination, for cash or float, or per non-cash tender amount. Each change raises
 * CollectionChanged. Process then writes everything to the database in two passes. The first pass
 * adds each denomination count onto that session's AgentSessionDenomination row. The second pass
 * saves one AgentSessionTenderTotals row per tender type, holding the counted amount beside the
 * system amount from CashUp.calcSystemTenderAmount. Both passes read the same entry list and the
 * owning session, so entries must be added before Process is called.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

namespace SyreTra
{
   /// <summary>
   /// Represents a typed collection of CashUpEntry objects.
   /// </summary>
   [ClassInterface(ClassInterfaceType.AutoDual)]
   public class CashUpCollection : System.Collections.CollectionBase
   {
      /// <summary>
      /// Represents the method that will handle the <b>CashUpEntryChanged</b> event.
      /// </summary>
      public delegate void CashUpEntryChangedEventHandler(object sender, CashUpCollectionChangedEventArgs e);
      
      /// <summary>
      /// The session the cash-up belongs to. It is fixed by the internal constructor and used as
      /// the key for every denomination and tender total that Process saves.
      /// </summary>
      private AgentSession owner = null;

      /// <summary>
      /// Occurs when cash up is added to or removed from the collection.
      /// </summary>
      public event CashUpEntryChangedEventHandler CollectionChanged;

      /// <summary>
      /// OnChange event handler to raise the event.
      /// </summary>
      /// <param name="e">Arguments of the event being raised.</param>
      public void OnCollectionChanged(CashUpCollectionChangedEventArgs e) 
      {
         // With no subscribers the event is null, so this check stops a NullReferenceException
         // when nothing is listening.
         if (CollectionChanged != null)
            CollectionChanged(this, e);
      }

      /// <summary>
      /// Represents the action performed on a cashup entry.
      /// </summary>
      public enum CashUpEntryChangeAction
      {
         /// <summary>
         /// Cashup added.
         /// </summary>
         Added = 0,
         /// <summary>
         /// Cashup Deleted
         /// </summary>
         Deleted = 1
      }

      /// <summary>
      /// Arguments passed to the event.
      /// </summary>
      public class CashUpCollectionChangedEventArgs : System.EventArgs
      {
         /// <summary>
         /// Cashup entry that has changed.
         /// </summary>
         public CashUpEntry CashUpEntry;

         /// <summary>
         /// Action that was performed on the cashup entry.
         /// </summary>
         public CashUpEntryChangeAction Action;

         /// <summary>
         /// Constructs a CashUpCollectionChangedEventArgs object.
         /// </summary>
         /// <param name="cashupEntry">Cashup Entry that has changed.</param>
         /// <param name="action">CashUpEntryChangeAction that was performed.</param>
         public CashUpCollectionChangedEventArgs(CashUpEntry cashupEntry, CashUpEntryChangeAction action)
         {
            this.CashUpEntry = cashupEntry;
            this.Action = action;
         }
      }

      /// <summary>
      /// Scratch field: it is overwritten by every call to the denomination-based Add and only
      /// holds the most recently looked-up denomination.
      /// </summary>
      private Denomination denomination = null;

      /// <summary>
      /// Scratch field reused by DenominationEntry for each entry in turn; it is not meaningful
      /// between calls to Process.
      /// </summary>
      private AgentSessionDenomination cashrecord = null;

      internal CashUpCollection(AgentSession agentSession)
         : base()
      {
         this.owner = agentSession;
      }

      /// <summary>
      /// Adds a new cashup entry to the collection.
      /// </summary>
      public void Add(DenominationType cash, string denominationCode, double count)
      {
         // The Denomination code constructor throws EvolutionException when no denomination has
         // this code, so an unknown code fails here before anything is added.
         this.denomination = new Denomination(denominationCode);
         CashUpEntry cashupEntry = new CashUpEntry(cash, this.denomination, count);
         RecordBase.RejectNull(cashupEntry, "Null cashup entry passed to cashup collection Add method.");
         // Contains compares using CashUpEntry's own equality, so whether two identical counts
         // count as duplicates depends on how CashUpEntry defines equality.
         if (this.InnerList.Contains(cashupEntry))
            throw new System.InvalidOperationException("The cashup entry record is already part of the collection.");

         this.InnerList.Add(cashupEntry);
         OnCollectionChanged(new CashUpCollectionChangedEventArgs(cashupEntry, CashUpEntryChangeAction.Added));
      }

      /// <summary>
      /// Adds a new cashup entry to the collection.
      /// </summary>
      public void Add(CashupType type, double amount)
      {
         // Non-denomination entry, such as a card or cheque amount. TenderTotals later matches it
         // to a tender type through its CashupType.
         CashUpEntry cashupEntry = new CashUpEntry(type, amount);
         RecordBase.RejectNull(cashupEntry, "Null cashup entry passed to cashup collection Add method.");
         if (this.InnerList.Contains(cashupEntry))
            throw new System.InvalidOperationException("The cashup entry record is already part of the collection.");

         this.InnerList.Add(cashupEntry);
         OnCollectionChanged(new CashUpCollectionChangedEventArgs(cashupEntry, CashUpEntryChangeAction.Added));
      }

      /// <summary>
      /// Removes the specified cashup entry from the collection.
      /// </summary>
      /// <param name="cashupEntry">CashUpEntry to remove.</param>
      public void Remove(CashUpEntry cashupEntry)
      {
         // The message mentions Add, but it is raised by Remove when the argument is null.
         RecordBase.RejectNull(cashupEntry, "Null cashup entry passed to cashup collection Add method.");

         // ArrayList.Remove does nothing when the entry is not present, yet the Deleted event
         // below is still raised for it.
         this.InnerList.Remove(cashupEntry);
         this.reIndex();

         OnCollectionChanged(new CashUpCollectionChangedEventArgs(cashupEntry, CashUpEntryChangeAction.Deleted));
      }

      /// <summary>
      /// Called when the collection is cleared.
      /// </summary>
      protected override void OnClear()
      {
         // Removes entries one at a time through CollectionBase.RemoveAt. CollectionChanged is
         // raised only from Add and Remove, so clearing the collection raises no Deleted events.
         while (this.InnerList.Count > 0)
            this.RemoveAt(0);
      }

      /// <summary>
      /// Walks through the entries of the collection.
      /// </summary>
      private void reIndex()
      {
         // The loop only advances a local counter; the entries and their order are left unchanged.
         int index = 1;
         foreach (CashUpEntry cashupEntry in this.InnerList)
         {
            index++;
         }
      }

      /// <summary>
      /// Gets the amount of the float component.
      /// </summary>
      internal double TotalFloat 
      {
         get
         {
            // Sums Amount over float entries only. For example, float entries of 50 and 20 plus a
            // cash entry of 100 give 70.
            double d = 0;
            foreach (CashUpEntry cashupEntry in this)
            {
               if(cashupEntry.Cash == DenominationType.Float) d += cashupEntry.Amount;
            }
            return d;
         }
      }

      /// <summary>
      /// Gets the amount of the cash component.
      /// </summary>
      internal double TotalCash 
      {
         get
         {
            // Same sum as TotalFloat, but over cash entries. In the example above it returns 100.
            double d = 0;
            foreach (CashUpEntry cashupEntry in this)
            {
               if(cashupEntry.Cash == DenominationType.Cash) d += cashupEntry.Amount;
            }
            return d;
         }
      }

      /// <summary>
      /// Processes the cashup counts
      /// </summary>
      public void Process()
      {
         // Denomination counts are saved before tender totals. Each step reads the same entry list
         // and saves as it goes, so a failure in the second step leaves the first step's rows
         // already written.
         this.DenominationEntry();
         this.TenderTotals();
      }

      /// <summary>
      /// Processes all the denomination counted for cash and floats.
      /// </summary>
      private void DenominationEntry()
      {
         // Process _retAgentSessionDenomination
         foreach (CashUpEntry item in this.InnerList)
         {
            // Entries added through the tender-amount Add have DenominationType.None and carry no
            // denomination, so they are skipped here and handled only by TenderTotals.
            if (item.Cash != DenominationType.None)
            {
               // Looks up the existing per-session row for this denomination. A null result means
               // this session has not yet recorded the denomination.
               this.cashrecord = AgentSessionDenomination.GetByDenomination(this.owner,item.Denomination);

               if (this.cashrecord == null)
               {
                  // New record required for cash sale
                  this.cashrecord = new AgentSessionDenomination();
                  this.cashrecord.AgentSession = this.owner;
                  this.cashrecord.Denomination = item.Denomination;

                  // The count is a double but the stored counts are ints, so the cast truncates
                  // toward zero: a count of 2.7 is stored as 2.
                  if (item.Cash == DenominationType.Float) this.cashrecord.FloatCount = (int)item.Count;
                  if (item.Cash == DenominationType.Cash) this.cashrecord.CashCount = (int)item.Count;

                  this.cashrecord.Save();
               }
               else
               {
                  // Update existing record
                  if (item.Cash == DenominationType.Float) this.cashrecord.FloatCount += (int)item.Count;
                  // Counts are added to what the row already holds, so two entries for the same
                  // denomination sum together, and each later Process call adds its counts again.
                  if (item.Cash == DenominationType.Cash) this.cashrecord.CashCount += (int)item.Count;

                  this.cashrecord.Save();
               }
            }
         }
      }

      /// <summary>
      /// Saves the counted and system totals for each tender type.
      /// </summary>
      private void TenderTotals()
      {
         TenderType tendertype = null;
         // Fetch All tender types
         System.Data.DataTable dtTenders = TenderType.List("");
         int tendertypeid = 0;
         int tenderCount = 0;
         int typeoftender = 0;
         double tenderamountSystem = 0;
         double tenderamountAdjusted = 0;
         double tenderamountCounted = 0;
         AgentSessionTenderTotals tatotal = null;
         foreach (DataRow drtenders in dtTenders.Rows)
         {
            // The tender type is loaded by ID for every row of the list, so each saved total
            // refers to its own TenderType object.
            tendertype = new TenderType(System.Convert.ToInt32(drtenders["idTenderType"]));
            tendertypeid = System.Convert.ToInt32(drtenders["idTenderType"]);
            typeoftender = System.Convert.ToInt32(drtenders["iTypeOfTender"]);

            // The adjusted amount starts equal to the system amount. No adjustment is applied in
            // this method.
            tenderamountSystem = tenderamountAdjusted = CashUp.calcSystemTenderAmount(tendertypeid, owner.ID);

            // Every tender type whose iTypeOfTender is 0 takes the sum of all cash entries. With
            // more than one such tender type, each would receive the same cash total.
            if (typeoftender == 0) // Cash Tender
            {
               foreach (CashUpEntry item in this.InnerList)
               {
                  if (item.Cash == DenominationType.Cash)
                  {
                     tenderamountCounted += item.Amount;
                     tenderCount++;
                     
                  }
               }
              tatotal = new AgentSessionTenderTotals();
              tatotal.AgentSession = this.owner;
              tatotal.TenderType = tendertype;
              tatotal.CashTenderType = true;
              tatotal.TenderCount = tenderCount;
              tatotal.TenderAmountSystem = tenderamountSystem;
              tatotal.TenderAmountAdjusted = tenderamountAdjusted;
              tatotal.TenderAmountCounted = tenderamountCounted;
              tatotal.Save();
            }
            else
            {
               foreach (CashUpEntry item in this.InnerList)
               {
                  // Non-cash entries are matched by comparing their CashupType, cast to int, with
                  // the tender's iTypeOfTender. An entry whose type matches no tender row is never
                  // saved.
                  if (item.Cash == DenominationType.None && (int)item.Type == typeoftender)
                  {
                     tenderamountCounted += item.Amount;
                     tenderCount++;                     
                  }
               }
               tatotal = new AgentSessionTenderTotals();
               tatotal.AgentSession = this.owner;
               tatotal.TenderType = tendertype;
               tatotal.CashTenderType = false;
               tatotal.TenderCount = tenderCount;
               tatotal.TenderAmountSystem = tenderamountSystem;
               tatotal.TenderAmountAdjusted = tenderamountAdjusted;
               tatotal.TenderAmountCounted = tenderamountCounted;
               tatotal.Save();
            }
            // The counters must be reset here, otherwise the counted amount and count of one
            // tender type would carry into the next tender type's totals.
            tenderCount = typeoftender = 0;
            tenderamountCounted = tenderamountAdjusted = tenderamountSystem = 0;
         }
      }
   }
}
