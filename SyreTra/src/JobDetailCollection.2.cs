/*
 * Keeps the detail lines of one job card in load order and points each line back at that card.
 * Each line's Index is its 1-based position. When the owning card has a non-zero ID, the lines are
 * read from the database. Add and Remove raise CollectionChanged. Remove accepts only unconfirmed
 * lines, and lines that already have a stored key wait in a pending list. Save writes every
 * remaining line, then calls DeleteFinal on each pending one and empties that list.
 */
using System;
using System.Collections;
using System.Data;
using SyreTra.Enumerations;
using SyreTra.Internal.Database;
using SyreTra.Properties;
using System.Runtime.InteropServices;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class JobDetailCollection : System.Collections.CollectionBase
	{
        #region Declarations
        /// <summary>
        /// The job card that every line is attached to through SetJob; updateOwner replaces it.
        /// </summary>
        JobCard owner;

        public event JobDetailChangedEventHandler CollectionChanged;

        public void OnCollectionChanged(JobDetailCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null)
                CollectionChanged(this, e);
        }
        #endregion
        #region DeletedItems
        /// <summary>
        /// Removed lines that already had a stored key (LongID &gt; 0). Save calls DeleteFinal on
        /// them and then clears the list. Removed lines that were never stored are dropped and
        /// never reach the database.
        /// </summary>
        ArrayList deletedItems = new ArrayList();   
        #endregion

        #region Constructors

        public JobDetailCollection(JobCard parentDocument)
        {
            owner = parentDocument;
            // Only a saved card (ID not 0) has lines to read, so a new card starts with an empty
            // collection.
            if (owner.ID != 0)
                loadJobDetail();
        }

        /// <summary>
        /// Re-points the collection and every line it holds at the new card, so later Adds and
        /// Saves use that card.
        /// </summary>
        internal void updateOwner(JobCard newOwner)
		{
			owner = newOwner;
			foreach (JobDetail detailRecord in this)
			{
				detailRecord.SetJob(newOwner);
			}
		}

		#endregion

		#region Private stuff
		private void loadJobDetail()
		{
			// Clearing first makes a repeated load replace the lines instead of appending to them.
			InnerList.Clear();

            // Fetches the rows whose iJCMasterID equals the owner's ID and sorts them by
            // idJCTxLines. Lines therefore load in ascending key order, and each row builds a
            // JobDetail from that key.
            foreach (DataRow row in DBJCTxLines.List(string.Empty, string.Format("iJCMasterID = {0}", owner.ID), "idJCTxLines").Select(string.Empty, "idJCTxLines"))
            {
                JobDetail jd = new JobDetail((long)row["idJCTxLines"]);
                // IsLoading is true only while Add attaches the loaded line and raises
                // CollectionChanged for it.
                jd.IsLoading = true;
                this.Add(jd);
                jd.IsLoading = false;
            }
		}

		/// <summary>
		/// Renumbers from 1 in list order, e.g. removing the second of three lines turns indexes 1,
		/// 2, 3 into 1, 2.
		/// </summary>
		private void reIndex()
		{
			int counter = 1;
            foreach (JobDetail detailRecord in this)
 			{
                detailRecord.Index = counter;
                counter++;
 			}
		}
		#endregion
		#region Public Members

		public JobDetail this[int index]
		{ 
			get { return (JobDetail)InnerList[index]; }
			// The setter only replaces the slot; it does not call SetJob, set Index or raise
			// CollectionChanged.
			set { InnerList[index] = value; }
		}

		public void Add(JobDetail detailRecord)
		{
            detailRecord.SetJob(owner);
            // When projects are not posted per line, every added line takes the job card's
            // project.
            if (!Defaults.STDefaults.bPostProjectPerLine)
                detailRecord.Project = owner.Project;
            InnerList.Add(detailRecord);
            // The count right after appending is the new line's 1-based position, e.g. the third
            // line added gets Index 3.
            detailRecord.Index = InnerList.Count;
          
            this.OnCollectionChanged(new JobDetailCollectionChangedEventArgs(detailRecord, JobDetailChangeAction.Added));
		}

        /// <summary>
        /// Marks the detail record as "pending deletion" which later causes
        /// a final delete during save.
        /// </summary>
        /// <param name="detailRecord"></param>
        public void Remove(JobDetail detailRecord)
        {
            // Any status other than Unconfirmed throws before the list or the pending deletions
            // change.
            if (detailRecord.Status != RecordStatus.Unconfirmed)
                throw new EvolutionException("A confirmed (or partially cofirmed) line cannot be deleted.");
            InnerList.Remove(detailRecord);
            reIndex();
            // A line with LongID 0 was never stored, so it is only taken out of the list.
            if (detailRecord.LongID > 0)
                deletedItems.Add(detailRecord);

            // Invoke the "changed" event
            this.OnCollectionChanged(new JobDetailCollectionChangedEventArgs(detailRecord, JobDetailChangeAction.Deleted));
        }

        public void RemoveAt(int index)
		{
			// Goes through Remove so the status check, renumbering, pending deletion and event all
			// apply.
			this.Remove(this[index]);
		}

        internal void Detach()
        {
            // Detaches each line in the order of the list.
            foreach (JobDetail item in (ICollection)this.InnerList)
            {
                item.Detach();
            }
        }

        internal void Save()
        {
            // Remaining lines are saved before the pending deletions are applied.
            foreach (JobDetail detailRecord in this)
            {
                detailRecord.Save();
            }
            //Final Deletions
            foreach (JobDetail i in deletedItems)
            {
                i.DeleteFinal();
            }
            // Clearing keeps a later Save from calling DeleteFinal on the same lines again.
            deletedItems.Clear();
        }

        #endregion
        #region CollectionChangedEventArgs
        /// <summary>
        /// Passed with CollectionChanged, carrying the line that was added or removed and which of
        /// the two happened.
        /// </summary>
        public class JobDetailCollectionChangedEventArgs : EventArgs
        {
            public JobDetail DetailRecord;
            public JobDetailChangeAction Action;

            public JobDetailCollectionChangedEventArgs(JobDetail detailRecord, JobDetailChangeAction action)
            {
                this.DetailRecord = detailRecord;
                this.Action = action;
            }
        }
        #endregion
        #region EventArgs Enums
        public enum JobDetailChangeAction
        {
            /// <summary>
            /// Inserted new
            /// </summary>
            Added,      // Inserted new
            /// <summary>
            /// Removed
            /// </summary>
            Deleted,    // removed
        }

        #endregion
        #region EventHandler
        public delegate void JobDetailChangedEventHandler(object sender, JobDetailCollectionChangedEventArgs e);
        #endregion
    }
}
