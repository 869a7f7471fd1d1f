/*
 * Holds fixed error-code strings, each prefixed with "Sage.", so a failure category can be
 * recognised by its string value.
 */
namespace Telvonex.SagePastel.Bridge.Contracts;

public static class ErrorCodes
{
    /// <summary>
    /// The first six codes are general categories, each a single segment after the "Sage." prefix.
    /// </summary>
    public const string Validation = "Sage.Validation";
    public const string Unauthorized = "Sage.Unauthorized";
    public const string NotFound = "Sage.NotFound";
    public const string Conflict = "Sage.Conflict";
    public const string SdkError = "Sage.SdkError";
    public const string RateMissing = "Sage.RateMissing";
    /// <summary>
    /// The nine codes from here on add "NotSupported." and then an operation name, so all of them
    /// share the "Sage.NotSupported." prefix.
    /// </summary>
    public const string NotSupportedCreate = "Sage.NotSupported.CreateTransaction";
    public const string NotSupportedPost = "Sage.NotSupported.PostTransaction";
    public const string NotSupportedFindBySoltevik = "Sage.NotSupported.FindTransactionBySoltevikId";
    public const string NotSupportedGetFull = "Sage.NotSupported.GetFullTransaction";
    public const string NotSupportedGenerateStatement = "Sage.NotSupported.GenerateStatement";
    public const string NotSupportedGetStatements = "Sage.NotSupported.GetStatements";
    public const string NotSupportedGetBillingPeriods = "Sage.NotSupported.GetBillingPeriods";
    public const string NotSupportedGetLatestBillingPeriod = "Sage.NotSupported.GetLatestBillingPeriod";
    public const string NotSupportedSettlementJournal = "Sage.NotSupported.SettlementJournal";
}
