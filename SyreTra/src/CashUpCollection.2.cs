/*
 * Collects the float, cash and non-cash tender amounts counted for one agent session, and writes
 * them to the database when Process is called. Entries come in through the two Add overloads, and
 * each Add raises CollectionChanged, as Remove does. Process first runs DenominationEntry, which
 * creates or adds to an AgentSessionDenomination record for each denominated entry. It then runs
 * TenderTotals, which saves one AgentSessionTenderTotals record for each row returned by
 * TenderType.List. The AgentSession given to the internal constructor keys both sets of writes.
 */
using System;
using System.Collections.Generic;


namespace SyreTra
{
    /// <summary>
    /// Entries are held as CashUpEntry objects in the inherited InnerList, and all totals are
    /// recomputed from that list on each read.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class CashUpCollection : System.Collections.CollectionBase
    {
        #region Private members

        /// <summary>
        /// Session that every saved denomination and tender-total record is attached to; only the
        /// internal constructor sets it.
        /// </summary>
        private AgentSession owner;
        /// <summary>
        /// Overwritten by each denominated Add; entries keep their own Denomination reference, so
        /// later calls read Entry.Denomination rather than this field.
        /// </summary>
        private Denomination denomination;
        /// <summary>
        /// Working slot reused by DenominationEntry for each entry's lookup-or-create record.
        /// </summary>
        private AgentSessionDenomination cashrecord;

        #endregion

        #region OnCollectionChanged Event

        /// <summary>
        /// Carries the affected entry and whether it was added or deleted to CollectionChanged
        /// subscribers.
        /// </summary>
        public class CashUpCollectionChangedEventArgs : System.EventArgs
        {
            public CashUpEntry CashUpEntry;
            public CashUpEntryChangeAction Action;
            public CashUpCollectionChangedEventArgs(CashUpEntry cashupEntry,
                                                     CashUpEntryChangeAction action)
            {
                this.CashUpEntry = cashupEntry;
                this.Action = action;
            } // CashUpCollectionChangedEventArgs
        } // CashUpCollectionChangedEventArgs

        public enum CashUpEntryChangeAction
        {
            Added,
            Deleted
        } // CashUpEntryChangeAction

        public delegate void CashUpEntryChangedEventHandler(object sender, CashUpCollectionChangedEventArgs e);
        /// <summary>
        /// Raised after the list has already changed, so handlers see the new contents.
        /// </summary>
        public event CashUpEntryChangedEventHandler CollectionChanged;

        /// <summary>
        /// With no subscribers the event is null, and the check turns the call into a no-op instead
        /// of a NullReferenceException.
        /// </summary>
        public void OnCollectionChanged(CashUpCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null)
                CollectionChanged(this, e);
        } // OnCollectionChanged
        #endregion

        #region Constructor

        /// <summary>
        /// Only code inside the assembly can create the collection, so the owning session is always
        /// supplied.
        /// </summary>
        internal CashUpCollection(AgentSession agentSession)
        {
            owner = agentSession;
        } // CashUpCollection

        #endregion

        #region Methods

        /// <summary>
        /// The count is stored as given, but DenominationEntry later truncates it to int, so 2.7 is
        /// saved as 2.
        /// </summary>
        public void Add(DenominationType cash, string denominationCode, double count)
        {
            // Throws EvolutionException when no denomination row has this code, so nothing is
            // added and no event fires.
            denomination = new Denomination(denominationCode);
            CashUpEntry newCashUpEntry = new CashUpEntry(cash, denomination, count);
            RecordBase.RejectNull(newCashUpEntry, "Null cashup entry passed to cashup collection Add method.");
            // The duplicate check uses InnerList.Contains, so what counts as a duplicate depends
            // on how CashUpEntry defines equality.
            if (InnerList.Contains(newCashUpEntry))
                throw new InvalidOperationException("The cashup entry record is already part of the collection.");
            InnerList.Add(newCashUpEntry);
            OnCollectionChanged(new CashUpCollectionChangedEventArgs(newCashUpEntry,
                                                                      CashUpEntryChangeAction.Added));
        }

        /// <summary>
        /// Adds a non-denominated entry by tender type; TenderTotals later matches entries like
        /// this by casting Type to int against iTypeOfTender.
        /// </summary>
        public void Add(CashupType type, double amount)
        {
            CashUpEntry newCashUpEntry = new CashUpEntry(type, amount);
            RecordBase.RejectNull(newCashUpEntry, "Null cashup entry passed to cashup collection Add method.");
            if (InnerList.Contains(newCashUpEntry))
                throw new InvalidOperationException("The cashup entry record is already part of the collection.");
            InnerList.Add(newCashUpEntry);
            OnCollectionChanged(new CashUpCollectionChangedEventArgs(newCashUpEntry,
                                                                      CashUpEntryChangeAction.Added));
        }

        /// <summary>
        /// Removing an entry that is not in the list leaves the list unchanged but still raises a
        /// Deleted event.
        /// </summary>
        public void Remove(CashUpEntry cashupEntry)
        {
            RecordBase.RejectNull(cashupEntry, "Null cashup entry passed to cashup collection Add method.");
            InnerList.Remove(cashupEntry);
            reIndex();
            OnCollectionChanged(new CashUpCollectionChangedEventArgs(cashupEntry,
                                                                      CashUpEntryChangeAction.Deleted));
        }

        /// <summary>
        /// Called by CollectionBase.Clear; it empties the list through RemoveAt, not Remove, so
        /// Clear raises no CollectionChanged event.
        /// </summary>
        protected override void OnClear()
        {
            while (InnerList.Count > 0)
            {
                RemoveAt(0);
            }
        }

        private void reIndex()
        {
            int Line = 1;
            foreach (object Item in InnerList)
            {
                CashUpEntry item = (CashUpEntry)Item;
                Line++;
            }
        }

        /// <summary>
        /// Sums Amount over Float entries only; an empty collection gives 0, and entries of 50 and
        /// 20 give 70.
        /// </summary>
        internal double TotalFloat
        {
            get
            {
                double total = 0;
                foreach (CashUpEntry entry in this)
                {
                    if (entry.Cash == DenominationType.Float)
                        total += entry.Amount;
                }
                return total;
            }
        }

        /// <summary>
        /// Same as TotalFloat for Cash entries, so float money is never counted as cash.
        /// </summary>
        internal double TotalCash
        {
            get
            {
                double total = 0;
                foreach (CashUpEntry entry in this)
                {
                    if (entry.Cash == DenominationType.Cash)
                        total += entry.Amount;
                }
                return total;
            }
        }

        /// <summary>
        /// Both steps save straight away; a second call adds the same counts again to denomination
        /// records that already exist.
        /// </summary>
        public void Process()
        {
            DenominationEntry();
            TenderTotals();
        }

        private void DenominationEntry()
        {
            foreach (CashUpEntry Entry in InnerList)
            {
                if (Entry.Cash != DenominationType.None)
                {
                    // Looks for an existing record for this session and denomination, so repeated
                    // entries of one denomination add up in a single row.
                    cashrecord = AgentSessionDenomination.GetByDenomination(owner, Entry.Denomination);

                    if (cashrecord == null)
                    {
                        cashrecord = new AgentSessionDenomination();
                        cashrecord.AgentSession = owner;
                        cashrecord.Denomination = Entry.Denomination;
                        // A new record gets only the count for the entry's own kind, and the other
                        // count is left at its default.
                        if (Entry.Cash == DenominationType.Float) cashrecord.FloatCount = (int)Entry.Count;
                        if (Entry.Cash == DenominationType.Cash) cashrecord.CashCount = (int)Entry.Count;
                        cashrecord.Save();
                    }
                    else
                    {
                        // Entries of 3 and then 2 for the same denomination and kind leave a count
                        // of 5.
                        if (Entry.Cash == DenominationType.Float) cashrecord.FloatCount += (int)Entry.Count;
                        if (Entry.Cash == DenominationType.Cash) cashrecord.CashCount += (int)Entry.Count;
                        cashrecord.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Writes one tender-total record per tender type, in which the adjusted amount starts
        /// equal to the system amount.
        /// </summary>
        private void TenderTotals()
        {
            TenderType tType = null;
            System.Data.DataTable tList = TenderType.List(string.Empty);
            int tenderID = 0;
            int tenderCount = 0;
            int tendermode = 0;
            double systemAmount = 0;
            double adjustedAmount = 0;
            double amountCounted = 0;

            foreach (System.Data.DataRow row in tList.Rows)
            {
                tType = new TenderType(Convert.ToInt32(row["idTenderType"]));
                tenderID = Convert.ToInt32(row["idTenderType"]);
                tendermode = Convert.ToInt32(row["iTypeOfTender"]);
                // The system figure comes from CashUp.calcSystemTenderAmount for this tender and
                // session.
                systemAmount = adjustedAmount = CashUp.calcSystemTenderAmount(tenderID, owner.ID);

                // A mode of 0 takes every Cash entry, whatever its denomination; with Cash entries
                // of 100 and 50 the record gets count 2 and counted 150.
                if (tendermode == 0)
                {
                    foreach (CashUpEntry Entry in InnerList)
                    {
                        if (Entry.Cash == DenominationType.Cash)
                        {
                            amountCounted += Entry.Amount;
                            tenderCount += 1;
                        }

                    }
                    AgentSessionTenderTotals TenderTotals = new AgentSessionTenderTotals();
                    TenderTotals.AgentSession = owner;
                    TenderTotals.TenderType = tType;
                    TenderTotals.CashTenderType = true;
                    TenderTotals.TenderCount = tenderCount;
                    TenderTotals.TenderAmountSystem = systemAmount;
                    TenderTotals.TenderAmountAdjusted = adjustedAmount;
                    TenderTotals.TenderAmountCounted = amountCounted;
                    TenderTotals.Save();
                }
                else
                {

                    // For other modes only non-denominated entries whose Type cast to int equals
                    // the mode are counted, and float entries are never counted.
                    foreach (CashUpEntry Entry in InnerList)
                    {
                        if (Entry.Cash == DenominationType.None)
                        {
                            if ((int)(Entry.Type) == tendermode)
                            {
                                amountCounted += Entry.Amount;
                                tenderCount += 1;
                            }
                        }
                    }
                    AgentSessionTenderTotals TenderTotals = new AgentSessionTenderTotals();
                    TenderTotals.AgentSession = owner;
                    TenderTotals.TenderType = tType;
                    TenderTotals.CashTenderType = false;
                    TenderTotals.TenderCount = tenderCount;
                    TenderTotals.TenderAmountSystem = systemAmount;
                    TenderTotals.TenderAmountAdjusted = adjustedAmount;
                    TenderTotals.TenderAmountCounted = amountCounted;
                    TenderTotals.Save();
                }

                // Resets the accumulators so that each tender type's record holds only its own
                // sums.
                tenderCount = tendermode = 0;
                amountCounted = adjustedAmount = systemAmount = 0;
            }
        }

        #endregion

    } // CashUpCollection
} // SyreTra
