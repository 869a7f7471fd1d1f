/*
 * Hands out audit numbers by reserving a base number from the database through NextAuditNo and
 * then adding 0.0001 steps for each further number asked for with ReserveNext. GetAuditNo returns
 * the current number, ReserveNext makes the next call advance it, and SetDirty rolls back or
 * confirms the number around a database transaction.
 */
using System;
using SyreTra.Internal.Database;
using SyreTra.Internal;
using SyreTra.BusinessEntities;

namespace SyreTra.Internal
{
    internal class AuditNoManager
    {
        public const double AUDITINC = 0.0001;
        private double auditNo = 0;
        private bool reserveNext = false;
        private bool uncommitted = false;
        private double lastCommitted = 0.0;

        private NextAuditNo nextAuditNo = new NextAuditNo();
        public  AuditNoManager()
        {
        }

        public void ReserveNext()
        {
            reserveNext = true;
        }
        public string GetAuditNo()
        {
            //alway retrieve from db if auditNo == 0
            if (auditNo == 0)
            {
                reserve();
                reserveNext = false;
            }
            else
            {
                if (reserveNext)
                {
                    // we need to reserve the next audit no.
                    reserveNext = false;
                    // Steps the fraction while the whole part holds, so 12.0003 becomes 12.0004;
                    // once a step would reach the next whole number, a new base is reserved
                    // instead.
                    if ((Math.Floor(auditNo) == Math.Floor(auditNo + AUDITINC)))
                    {
                        auditNo += AUDITINC;
                    }
                    else
                    {
                        reserve();
                    }
                }
            }
            string no = Math.Round(auditNo, 4).ToString("F4");
            // With a branch context the number gets a prefix: 0. when the branch is online,
            // otherwise the context branch ID, so 12.0004 at offline branch 3 becomes 3.12.0004.
            if (Defaults.BranchContextActive)
            {
                if (!DatabaseContext.IsBranchOffline)
                    no = no.Insert(0, "0.");
                else
                    no = no.Insert(0, DatabaseContext._ContextBranch.ID + ".");
            }
            return no;
        }

        private void reserve()
        {
            nextAuditNo.Execute();
            // A returned value of 57 gives 57.0001 as the first number.
            auditNo = nextAuditNo.ReturnValue + AUDITINC;
            if (DatabaseContext.IsTransactionPending)
                uncommitted = true;
        }

        internal void SetDirty(bool dirty)
        {
            if (dirty)
            {
                // A rollback zeroes a number reserved inside the pending transaction, forcing a
                // fresh database reservation on the next call; otherwise it returns to the last
                // confirmed number.
                if (uncommitted)
                {
                    auditNo = 0;
                }
                else
                {
                    auditNo = lastCommitted;
                }
            }
            else
            {
                uncommitted = false;
                lastCommitted = auditNo;
            }
        }
    }
}
