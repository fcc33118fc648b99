/*
 * Implements the third-party delegate for an iOS SDK reached through native __Internal calls,
 * covering login and in-app purchases. A purchase maps the price to a store product id, records
 * the game serial as the pending lastSerial in LocalDB, and waits for the native side to report
 * the outcome. On success the receipt is stored in serialToReceipt, persisted per user and sent to
 * the game server as a QueryOrderRequest. Receipts stay stored until the server confirms the order
 * through ConfirmLastPurchase. Login success reloads the persisted receipts and any pending
 * serial, and HandleLoginRet resends each stored receipt.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using com.syvanex.io;
using System.Collections;
using com.syvanex.openau;

public class CMGEIOSDelegate : ThirdPartyDelegate
{
    public const string PlatReceipt = "platReceipt";
    public const string GameReceipt = "gameReceipt";
    public const string LastSerial = "lastSerial";
    
    /// <summary>
    /// True when the pending serial came from storage at login rather than from a purchase in this
    /// session. The next TriggerBuy then drops that serial instead of treating it as in progress.
    /// </summary>
    private bool isStoredLastSerial;
    /// <summary>
    /// Native transaction id finished after a receipt is handled; it is assigned only through
    /// SetLastIdentifier.
    /// </summary>
    private string lastTransIdentifier;
    private string sessionId;
    private string userName;
    /// <summary>
    /// Serial of the purchase in flight. While it is non-null, TriggerBuy starts no new purchase.
    /// </summary>
    private string lastSerial;

    /// <summary>
    /// Maps game order serial to store receipt for purchases the server has not yet confirmed. It
    /// is persisted by SaveTransData under the Base64 form of the user name.
    /// </summary>
    private readonly Dictionary<string, string> serialToReceipt = new Dictionary<string, string>();
    private static readonly Dictionary<int, int> pricesToProductId;
    #region pinvokes

    [DllImport("__Internal")]
    private static extern void InitSdk();

    [DllImport("__Internal")]
    private static extern void LoginSDK();

    [DllImport("__Internal")]
    private static extern string GetUserNameSDK();

    [DllImport("__Internal")]
    private static extern void Buy(string productId);

    [DllImport("__Internal")]
    private static extern void OnPlayerLogined();

    [DllImport("__Internal")]
    private static extern void FinishTransaction(string id);

    [DllImport("__Internal")]
    private static extern void OnGuideComplete();
    [DllImport("__Internal")]
    private static extern void OnChargeCompleted(int cash, string order);

    #endregion
	
    static CMGEIOSDelegate()
    {
        Dictionary<int, int> _pricesToProductId = new Dictionary<int, int>();
        // Keys are the prices passed to TriggerBuy, and values are the store product ids sent to
        // Buy.
        _pricesToProductId.Add(99, 1050010060);
        _pricesToProductId.Add(499, 1050020300);
        _pricesToProductId.Add(999, 1050030600);
        _pricesToProductId.Add(1999, 1050041200);
        _pricesToProductId.Add(4999, 1050053000);
        _pricesToProductId.Add(7499, 1050064500);
        _pricesToProductId.Add(9999, 1050076000);
		pricesToProductId = _pricesToProductId;
    }

    public override void Awake()
    {
        base.Awake();
        InitSdk();
    }

    public override void DoLogin()
    {
        lastSerial = null;
        // Pending state is dropped before login, and OnLoginSuccess reloads it for whichever user
        // signs in.
        serialToReceipt.Clear();
        LoginSDK();
    }

    public override string password
    {
        get { return sessionId; }
    }

	public override string uin 
	{
		get { return userName + "$twio"; }
	}
	
	public override string UserName 
	{
		get { return userName; }
	}

    public override AccountType accountType
    {
        get { return AccountType.TYPE7; }
    }

	public override string PlatForm
	{
        get { return "$twio"; }
    }

    public override void ShowPlayerCenter()
    {
    }

    public override void HandleLoginRet(Octets reservedInfo)
    {
        OnPlayerLogined();
        // Every unconfirmed receipt is re-sent after each login. Entries leave the map only
        // through ConfirmLastPurchase or the clear in DoLogin.
        foreach (KeyValuePair<string, string> it in serialToReceipt)
        {
			// 非游戏币类的充值, 发送区分平台
            GsServer.Instance.Send(new QueryOrderRequest("twio", it.Value, it.Key));
        }
    }

    public override void TriggerBuy(string itemName, int rmb, string serialID, int serverId)
    {
        Debug.Log("rmb:"+rmb);
        // A serial restored from storage is dropped once here, and the flag is reset so a serial
        // set during this session does block.
        if (isStoredLastSerial)
        {
            lastSerial = null;
            isStoredLastSerial = false;
        }
        // Only one purchase may be pending. Another TriggerBuy is ignored until success, failure
        // or confirmation clears lastSerial.
        if (null != lastSerial)
            return;
        base.TriggerBuy(itemName, rmb, serialID, serverId);
        lastSerial = serialID;
        
        // Saved before the native call so the pending serial survives a restart and is reloaded in
        // loadTransData.
        LocalDB.instance.Save<string, string>(LastSerial, lastSerial);
        int productId;
        
        // An item named "月卡" uses a fixed product id, and other items are looked up by price; for
        // example, rmb 499 gives 1050020300. An unknown price returns without calling Buy.
        if (itemName.Equals("月卡"))
        {
            productId = 1050080499;//月卡限时活动
        }
        else if (!pricesToProductId.TryGetValue(rmb, out productId))
        {
            Debug.Log("product not found");
            return;
        }
        if (productId != -1)
        {
            Buy(productId.ToString());
            // The dimmer stays up until ConfirmLastPurchase or OnProductBoughtFailed hides it.
            UIDimmer.instance.Show();
        }
    }
    private IEnumerator WaitTimeOut()
    {
        yield return new WaitForSeconds(20f);
        OnProductBoughtFailed();
    }

    private void SetLastIdentifier(string id)
    {
        lastTransIdentifier = id;
    }

    public override void ConfirmLastPurchase(string orderId)
    {
        UIDimmer.instance.Hide();
        Debug.Log("---confirmed order " + orderId);
        // The pending serial is released only when the confirmed order is the one in flight. The
        // receipt entry is removed either way and the remaining map re-saved.
        if (lastSerial != null && orderId.Equals(lastSerial))
        {
            lastSerial = null;
            LocalDB.instance.Remove<string>(LastSerial);
        }
        serialToReceipt.Remove(orderId);
        SaveTransData();
    }

    private void SaveTransData()
    {
        // Flattens the map into a PayInfo array saved under the Base64 form of userName, so each
        // user has separate records. An empty map saves an empty array.
        PayInfo[] datas = new PayInfo[serialToReceipt.Count];
        int index = 0;
        foreach (KeyValuePair<string, string> kvp in serialToReceipt)
        {
            datas[index++] = new PayInfo { orderId = kvp.Key, receipt = kvp.Value };
        }
        LocalDB.instance.Save<string, PayInfo[]>(Util.toBase64(userName), datas);
    }

    private void loadTransData()
    {
        PayInfo[] payInfos = LocalDB.instance.Get<string, PayInfo[]>(Util.toBase64(userName));
        if (null != payInfos)
        {
            foreach (PayInfo pi in payInfos)
            {
                // Indexer assignment rather than Add, so duplicate order ids in storage overwrite
                // instead of throwing.
                serialToReceipt[pi.orderId] = pi.receipt;
            }
        }
        lastSerial = LocalDB.instance.Get<string, string>(LastSerial);
        // A serial found here was left pending by an earlier session, and the flag lets the next
        // TriggerBuy discard it.
        isStoredLastSerial = !string.IsNullOrEmpty(lastSerial);
    }

    private void OnLoginSuccess(string token)
    {
        sessionId = token;
        // userName must be set before loadTransData, since the storage key is derived from it.
        userName = GetUserNameSDK();
        ClearGameStatus();
        SdkHandler.Instance.SdkLoginSuccess();
        loadTransData();
    }

    public void OnProductBoughtSuccess(string receipt)
    {
        // The receipt is recorded and persisted before the request is sent, so it is sent again on
        // the next login until the order is confirmed.
        if (null != lastSerial)
        {
            serialToReceipt[lastSerial] = receipt;
            SaveTransData();
			// 64位新增厂商平台
            GsServer.Instance.Send(new QueryOrderRequest("twio", receipt, lastSerial));
            lastSerial = null;
            LocalDB.instance.Remove<string>(LastSerial);
        }
        // The native transaction is finished whether or not a serial was pending.
        if (lastTransIdentifier != null)
        {
            FinishTransaction(lastTransIdentifier);
        }
    }

    public void OnProductBoughtFailed()
    {
        lastSerial = null;
        LocalDB.instance.Remove<string>(LastSerial);
        
        Callboard.Show(5);
        UIDimmer.instance.Hide();
    }

    public void OnOldProductBoughtSuccess(string receipt)
    {
        // Resends only the first serial whose stored receipt equals the reported one; nothing is
        // sent if none matches.
        foreach (KeyValuePair<string, string> kvp in serialToReceipt)
        {
			// 64位新增厂商平台
            if (kvp.Value.Equals(receipt))
            {
                GsServer.Instance.Send(new QueryOrderRequest("twio", kvp.Value, kvp.Key));
                break;
            }
        }
        if (lastTransIdentifier != null)
        {
            FinishTransaction(lastTransIdentifier);
        }
    }

    public void OnOldProductBoughtFailed()
    {
        lastSerial = null;
        LocalDB.instance.Remove<string>(LastSerial);
    }

    public override void OnGuideCompleted()
    {
        OnGuideComplete();
    }

    public override void OnChargeComplete(int cash, string order)
    {
        OnChargeCompleted(cash, order);
    }
    public override string ForceUpdateUrl
    {
        // PlatForm is "$twio", so the path ends in "/forceup/twio".
        get { return ResourceSite + "/forceup/" + PlatForm.Substring(1); }
    }

    public override string ResourceSite
    {
        get { return "http://cdn.mobile-host.example/bm/appstore10"; }
    }
}
