// Stand-in for the TalkingData game-analytics SDK: TalkingDataGA, TDGAItem and TDGAVirtualCurrency record nothing; every call returns quietly.
using System.Collections.Generic;

public static class TalkingDataGA
{
    public static void OnStart(string appID, string channelId) { }
    public static void OnEnd() { }
    public static void OnEvent(string actionId, Dictionary<string, object> parameters) { }
    public static void OnEvent(string actionId, string value) { }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency) { }
    public static void OnUse(string item, int itemNumber) { }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType) { }
    public static void OnChargeSuccess(string orderId) { }
}
