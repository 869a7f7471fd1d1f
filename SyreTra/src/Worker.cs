/*
 * A worker (_etblWorkers), the account of payroll lines on job cards. Written from its callers
 * (JobDetail, JobInvoiceDetail, ComHelper).
 */
using System;
using System.Data.SqlClient;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// A worker whose time is booked to jobs.
    /// </summary>
    public class Worker : AccountBase
    {
        private DBWorker record = new DBWorker();

        public Worker(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Loads the worker with the given code.
        /// </summary>
        public Worker(string code)
        {
            int id = FindByCode(code);
            if (id == -1)
                throw new EvolutionException("Worker '{0}' not found.", code);
            record.Get(id);
        }

        public override int ID { get { return record.idWorkers; } }
        public override long LongID { get { return record.idWorkers; } }
        internal override int getBranchID() { return record.BranchID; }
        internal override void setBranchID(int value) { record.BranchID = value; }

        public override Module Module { get { return Module.JobCosting; } }

        public override string Code
        {
            get { return record.cWorkerCode; }
            set { record.cWorkerCode = value; }
        }

        public override string Description
        {
            get { return record.cWorkerName; }
            set { record.cWorkerName = value; }
        }

        /// <summary>
        /// The worker's cost rate.
        /// </summary>
        public double WorkerCost
        {
            get { return record.fWorkerCost; }
        }

        /// <summary>
        /// The rate billed for the worker's time.
        /// </summary>
        public double BillableRate
        {
            get { return record.fBillableRate; }
        }

        public override bool Active
        {
            get { return record.bActive; }
            set { record.bActive = value; }
        }

        // AccountBase's own OnSave/OnDelete only re-enter themselves; each account type stores its own row.
        protected internal override void OnSave()
        {
            if (ID == 0)
                record.Insert();
            else
                record.Update();
        }

        protected internal override void OnDelete()
        {
            record.Delete();
        }

        /// <summary>
        /// The ID of the first worker matching the criteria (SQL 'where' format), or -1.
        /// </summary>
        public static int Find(string criteria)
        {
            return DBWorker.GetID(criteria);
        }

        /// <summary>
        /// The ID of the worker with the given code, or -1.
        /// </summary>
        public static int FindByCode(string code)
        {
            SqlCommand cmd = new SqlCommand("select top 1 idWorkers from _etblWorkers where cWorkerCode = @cWorkerCode");
            cmd.Parameters.AddWithValue("@cWorkerCode", code ?? string.Empty);
            object id = DatabaseContext.ExecuteCommandScalar(cmd);
            return id == null || id == DBNull.Value ? -1 : Convert.ToInt32(id);
        }
    }
}
