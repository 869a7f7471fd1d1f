/*
 * Exposes job costing defaults from one DBJobDef record, plus a posting-method G/L context
 * collection created empty alongside it and independent of the record.
 */
namespace SyreTra.Internal
{
    /// <summary>Contains defaults for job costing.</summary>
    public class JobDefaults
    {
        internal JobPostingMethodGLContextCollection jobPostingMethodGLContextCollection = null;
        private SyreTra.Internal.Database.DBJobDef jobDefaults;

        internal JobDefaults(SyreTra.Internal.Database.DBJobDef jobDefaults)
        {
            this.jobDefaults = jobDefaults;
            this.jobPostingMethodGLContextCollection = new JobPostingMethodGLContextCollection();
        }

        /// <remarks>Job 'Strict WIP' by Job (Default No).</remarks>
        internal bool JobSpecificWip
        {
            get { return jobDefaults.bStrictWIP; }
        }

        /// <summary>Specifies the default posting method for a Job.</summary>
        internal JobPostingMethod DefaultPostingMethod
        {
            // The stored value is cast straight to the enum with no range check, so an unlisted
            // number passes through as an undefined JobPostingMethod value.
            get { return (JobPostingMethod)jobDefaults.POSTINGM; }
        }

        /// <summary>Provides access to the posting method G/L contexts.</summary>
        public JobPostingMethodGLContextCollection JobPostingMethodGLAccounts
        {
            get { return jobPostingMethodGLContextCollection; }
        }
    }
}
