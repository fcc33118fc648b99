using System;

/// <summary>
/// An unconfirmed purchase, kept in LocalDB until the server confirms it.
/// </summary>
[Serializable]
public class PayInfo
{
    public string orderId;
    public string receipt;
}
