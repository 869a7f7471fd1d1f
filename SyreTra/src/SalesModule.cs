namespace SyreTra
{
    /// <summary>
    /// The module numbers that the order defaults (OrdersDf.iModule) and the AR/AP batch defaults
    /// (_etblARAPBatchDefaults.iDCModule) are stored under. Written from its callers in Defaults.
    /// </summary>
    internal enum SalesModule
    {
        SalesOrder = 0,
        PurchaseOrder = 1,
        DebtorsTransaction = 0,
        CreditorsTransaction = 1,
    }
}
