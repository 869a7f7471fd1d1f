namespace SyreTra
{
    /// <summary>
    /// The type of a till transaction (_retPOSTransaction.iTillTxType). Written from its caller,
    /// RetailTransaction, which posts every docket payment as a Normal (0) transaction.
    /// </summary>
    internal enum RetailTxnType
    {
        Normal = 0,
    }
}
