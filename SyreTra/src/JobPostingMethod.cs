/*
 * Public enum of two job posting methods, pinned to the integers 0 and 1.
 */
namespace SyreTra
{
    public enum JobPostingMethod
    {
        CompletedContract = 0,
        PercentageCompletion = 1,
    }
}
