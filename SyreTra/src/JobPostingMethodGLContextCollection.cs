/*
 * Holds one GL context per job posting method, built from the job costing defaults. The M1 links
 * go to CompletedContract and the M2 links to PercentageCompletion. The indexer finds the context
 * by posting method.
 */
using System.Collections;

namespace SyreTra
{
    public class JobPostingMethodGLContextCollection : System.Collections.CollectionBase
    {
        public JobPostingMethodGLContextCollection()
        {
            LoadDefaults();
        }

        internal void LoadDefaults()
        {
            // Clearing first means a later call replaces both contexts instead of adding
            // duplicates. The new contexts start with no accounts loaded.
            InnerList.Clear();
            InnerList.Add(new JobPostingMethodGLContext(JobPostingMethod.CompletedContract,
                Defaults.JCDefaults.WIPM1Link, Defaults.JCDefaults.RecoveryM1Link, Defaults.JCDefaults.TaxM1Link,
                Defaults.JCDefaults.StockM1Link, Defaults.JCDefaults.CreditorM1Link, Defaults.JCDefaults.SalesM1Link,
                Defaults.JCDefaults.COSM1Link, Defaults.JCDefaults.DebtorM1Link));
            InnerList.Add(new JobPostingMethodGLContext(JobPostingMethod.PercentageCompletion,
                Defaults.JCDefaults.WIPM2Link, Defaults.JCDefaults.RecoveryM2Link, Defaults.JCDefaults.TaxM2Link,
                Defaults.JCDefaults.StockM2Link, Defaults.JCDefaults.CreditorM2Link, Defaults.JCDefaults.SalesM2Link,
                Defaults.JCDefaults.COSM2Link, Defaults.JCDefaults.DebtorM2Link));
        }

        public JobPostingMethodGLContext this[JobPostingMethod jobPostingMethod]
        {
            get
            {
                // Linear search that returns the first context with that posting method; a method
                // with no context throws.
                foreach (JobPostingMethodGLContext glContext in InnerList)
                    if (glContext.jobPostingMethod == jobPostingMethod)
                        return glContext;
                throw new EvolutionException("Job Posting Method not found!");
            }
        }
    }
}
