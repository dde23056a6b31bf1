/*
 * Sells six diamond packs through an Android in-app billing client and reports each purchase to
 * the game's business server. Start connects once per process; after the connection succeeds it
 * fetches product details, consumes any items still owned, and only then marks the store ready. A
 * purchase runs in steps: a button click calls Purchase, a successful purchase is consumed, and a
 * successful consume posts the order to the server. The order number and server URL are saved in
 * PlayerPrefs before that post. A server reply naming the same order overwrites that record, and
 * CheckGoogleOrderId re-queries the saved URL while the record is still non-empty.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text;

public class Buydiamond : MonoBehaviour
{
    /// <summary>
    /// Returns the component stored by the most recent Awake, so it is null until a Buydiamond
    /// object has woken.
    /// </summary>
    public static Buydiamond Instance
    {
        get { return instance; }
    }
    

    /// <summary>
    /// Set to true only in OnRetrieveProductsFinised, after owned items have been queued for
    /// consumption; nothing in this class sets it back to false.
    /// </summary>
    private static bool _isInited = false;
    public static bool isInited { get { return _isInited; } }

    /// <summary>
    /// Static, so it outlives any single component: a second Buydiamond calling GoogleStart returns
    /// at once, which keeps every billing handler subscribed only once and Connect called only
    /// once.
    /// </summary>
    static bool ListnersAdded = false;//避免事件被注册两次

    /// <summary>
    /// These values are matched in both switches below, and RmbShopCityView names shop items "zs_1"
    /// to "zs_6" so that a clicked item's name equals one of them.
    /// </summary>
    public const string SKUzs1 = "zs_1";//60钻石
    public const string SKUzs2 = "zs_2";//300钻石
    public const string SKUzs3 = "zs_3";//680钻石
    public const string SKUzs4 = "zs_4";//1980钻石
    public const string SKUzs5 = "zs_5";//3280钻石
    public const string SKUzs6 = "zs_6";//6480钻石

    string zs;

    static Action<BillingResult> OnBuyDiamondFirstProduceResult;
    static Action<BillingResult> OnBuyDiamondSecondProduceResult;
    static Action<BillingResult> OnBuyDiamondThirdProduceResult;
    static Action<string> OnSyncPayResult_diamond;
    static Action<string> OnSyncPayResult_diamond_ID;

    static Action<BillingResult> OnBuyDiamondfourthProduceResult;
    static Action<BillingResult> OnBuyDiamondFifthProduceResult;
    static Action<BillingResult> OnBuyDiamondSixthProduceResult;

    /// <summary>
    /// Only the exact string "0" counts as success; any other value, null included, shows the
    /// unpaid tip.
    /// </summary>
    public void orderBack(string msg) {//客服支付波成功回调 接口
        if (msg == "0")
        {
            Debug.Log("支付成功");
        }
        else
        {
            ViewUtil.ShowFloatTip(Localization.Instance["unpaid"]);
        }
    }

    static Buydiamond instance = null;
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        GoogleStart();
        
    }

    /// <summary>
    /// Products are registered and handlers attached before Connect, so the setup-finished event
    /// has a listener whenever the client raises it.
    /// </summary>
    void GoogleStart() {
        if (ListnersAdded)
        {
            return;
        }
        debuglog("*0*.GoogleStart ");

        //设置公钥
        AndroidNativeSettings.Instance.base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY"; 
        //Adding products we will query when initializing the store
        AndroidInAppPurchaseManager.Client.AddProduct(SKUzs1);//60钻石
        AndroidInAppPurchaseManager.Client.AddProduct(SKUzs2);//300钻石
        AndroidInAppPurchaseManager.Client.AddProduct(SKUzs3);//680钻石
        AndroidInAppPurchaseManager.Client.AddProduct(SKUzs4);//1980钻石
        AndroidInAppPurchaseManager.Client.AddProduct(SKUzs5);//3280钻石
        AndroidInAppPurchaseManager.Client.AddProduct(SKUzs6);//6480钻石

        //Listen for purchase events
        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        
        //Listen for consume event
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;

        //Listen for init event
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
        
        //Connecting to store
        AndroidInAppPurchaseManager.Client.Connect();
        ListnersAdded = true;
        debuglog("*0*.GoogleStartend");
    }

    //点击购买确认
    public void GoogleButtenClick(string productid)
    {
        debuglog("*2*点击了" + productid);
        // An id that matches none of the six SKUs falls through with no purchase and no tip.
        switch (productid)
        {
            case Buydiamond.SKUzs1:
                AndroidInAppPurchaseManager.Client.Purchase(Buydiamond.SKUzs1);
                break;
            case Buydiamond.SKUzs2:
                AndroidInAppPurchaseManager.Client.Purchase(Buydiamond.SKUzs2);
                break;
            case Buydiamond.SKUzs3:
                AndroidInAppPurchaseManager.Client.Purchase(Buydiamond.SKUzs3);
                break;
            case Buydiamond.SKUzs4:
                AndroidInAppPurchaseManager.Client.Purchase(Buydiamond.SKUzs4);
                break;
            case Buydiamond.SKUzs5:
                AndroidInAppPurchaseManager.Client.Purchase(Buydiamond.SKUzs5);
                break;
            case Buydiamond.SKUzs6:
                AndroidInAppPurchaseManager.Client.Purchase(Buydiamond.SKUzs6);
                break;
        }

    }

    /// <summary>
    /// Only a successful result moves on to consumption; a failure is logged, and the extra tip is
    /// shown only for response code -1002.
    /// </summary>
    static void OnProductPurchased(BillingResult result)
    {
        debuglog("*3*OnProductPurchased监听");
        if (result.IsSuccess)
        {
            debuglog("*3.1*OnProductPurchasedIsSuccess");
            OnProcessingPurchasedProduct(result.Purchase);
        }
        else {
            if (result.Response == -1002) {
                ViewUtil.ShowFloatTip(Localization.Instance["Openbackinterface"]);
            }
            
            debuglog("5.OnProductPurchasedIsFailure Response:"+ result.Response+ result.Purchase.SKU+ "PurchasedFailed" + result.Message);
        }

    }


    /// <summary>
    /// Writes at error level, between a leading newline and a fixed trailing marker, so the
    /// numbered step logs such as *1* or *4* stand out in device logs.
    /// </summary>
    static void debuglog(string logStr) {
        Debug.LogError("\n"+ logStr + "完\n");
    }

    /// <summary>
    /// Expects a reply of the form status|order, for example "1|A1" gives code_status "1" and
    /// order_num "A1"; only the order part decides whether the saved record is cleared.
    /// </summary>
    private static void QueryGooglePayCallback(string getdata)
    {
        debuglog("!!!!!!GooglePayCallback!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        debuglog(getdata);
        debuglog("!!!!!!GooglePayCallback!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        // A reply without "|" changes nothing, so the saved record stays and CheckGoogleOrderId
        // can query again later.
        if (getdata.Contains("|"))
        {
            string code_status = getdata.Split('|')[0];
            string order_num = getdata.Split('|')[1];
            // The record was written by OnProcessingConsumeProduct as orderId|url, so index 0 is
            // the order and index 1 is the whole URL, which contains no "|".
            if (PlayerPrefs.HasKey("googleOrderId|" + UserData.Instance.UserUniqueIDNoIdx))//旧订单没有匹配到
            {
                string googleOrderId = PlayerPrefs.GetString("googleOrderId|" + UserData.Instance.UserUniqueIDNoIdx);
                string googleOrderId_sm = googleOrderId.Split('|')[0];
                string googleOrderId_url = googleOrderId.Split('|')[1];
                if (googleOrderId_sm.Equals(order_num))
                {
                    // Overwriting the record on a matching order means CheckGoogleOrderId, which
                    // only re-queries non-empty records, will not query for this order again.
                    PlayerPrefs.SetString("googleOrderId|" + UserData.Instance.UserUniqueIDNoIdx, null);
                }
            }
                       
        }
    }

    /**
     * 检查定单号
     */
    public static void CheckGoogleOrderId()
    {
        // The key is per role id, so only the current role's pending order is checked.
        if (PlayerPrefs.HasKey("googleOrderId|" + UserData.Instance.UserUniqueIDNoIdx))
        {
            string googleOrderId = PlayerPrefs.GetString("googleOrderId|" + UserData.Instance.UserUniqueIDNoIdx);
            if (!string.IsNullOrEmpty(googleOrderId))
            {
                Debug.LogError("NOIsNullOrEmpty");
                string googleOrderId_sm = googleOrderId.Split('|')[0];
                string googleOrderId_url = googleOrderId.Split('|')[1];
                // Sends a plain GET to the saved URL, without the form fields of the first post,
                // and routes the reply through the same callback, so a matching order number
                // clears the record.
                NetManager.Instance.HttpWAPGetRequest(googleOrderId_url, QueryGooglePayCallback);
            }
            else {
                Debug.LogError("IsNullOrEmpty");
            }
            
        }
        else {
            Debug.LogError("NOHasKey");
        }
    }


    /**
* 第四步：客户端自己提交google掉单 服务器验证p
*/
    static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase)
    {
        // Missing order id, token or package name (the log text says editor environment) returns
        // before anything is saved or posted.
        if (string.IsNullOrEmpty(purchase.OrderId))
        {
            debuglog("编辑器环境OrderIdIsNullOrEmpty");
            return;
        }
        if (string.IsNullOrEmpty(purchase.Token))
        {
            debuglog("编辑器环境TokenIsNullOrEmpty");
            return;
        }
        if (string.IsNullOrEmpty(purchase.PackageName))
        {
            debuglog("编辑器环境PackageNameIsNullOrEmpty");
            return;
        }
        debuglog("！！！！！！！！*5.1*.购买结果方法Start！！！！！！！");
        debuglog("*5.1*.Time " + purchase.Time);
        debuglog("*5.1*.Token <hidden>");
        debuglog("*5.1*.State " + purchase.State);
        debuglog("*5.1*.OrderId " + purchase.OrderId);
        debuglog("*5.1*.Signature " + purchase.Signature);
        debuglog("*5.1*.OriginalJson <hidden>");
        debuglog("*5.1*.SKU " + purchase.SKU);
        debuglog("*5.1*.PackageName " + purchase.PackageName);
        debuglog("！！！！！！！！*5.1*.购买结果方法end！！！！！！！");

        //登录游戏的gameip和gameport(businessip和businessport)
        string PostGoogleURL = string.Format("http://{0}:8080/html/ab/google.jsp", UserData.Instance.mSData.BusinessIP);

        // rtype carries the SKU a second time, and a is fixed to "0" for this payment type.
        System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
        dict.Add("pnk", purchase.PackageName); //pnk 目标app Package Name
        dict.Add("pid", purchase.SKU);//pid  谷歌后台创建的商品Id
        dict.Add("token", purchase.Token);//token 谷歌返回的token
        dict.Add("gbid", UserData.Instance.mSData.BusinessIP);//gbid  gameip
        dict.Add("gport", UserData.Instance.mSData.BusinessPort.ToString());//gport   gameport
        dict.Add("accoundid", UserData.Instance.CurrentRoleMsg.user_id.ToString());// accoundid
        dict.Add("roleid", UserData.Instance.UserUniqueIDNoIdx);//roleid
        dict.Add("rtype", purchase.SKU);//rtype  购买类型
        dict.Add("order", purchase.OrderId);//orderid
        dict.Add("a", "0");//a  a=0 代表谷歌充值 a=1 代表微信充值

        // Saved before the post, so an order whose reply never arrives stays on record for
        // CheckGoogleOrderId; a later purchase by the same role overwrites it, so at most one
        // pending order per role is kept.
        PlayerPrefs.SetString("googleOrderId|" + UserData.Instance.UserUniqueIDNoIdx, purchase.OrderId + "|" + PostGoogleURL);
        // The server reply is handled by QueryGooglePayCallback, the same handler
        // CheckGoogleOrderId uses.
        NetManager.Instance.postWeatherByCity(PostGoogleURL, dict, QueryGooglePayCallback);

    }

    /**
    * 第三步：游戏中点击购买后等待回调
    */
    static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)//支付成功的回调
    {


        // This step only consumes the item; the server is told about the order after
        // OnProductConsumed reports a successful consume.
        debuglog("*4*.OnProcessingPurchasedProduct方法");

        if (string.IsNullOrEmpty(purchase.OrderId))
        {
            debuglog("编辑器环境OrderIdIsNullOrEmpty");
            return;
        }
        if (string.IsNullOrEmpty(purchase.Token))
        {
            debuglog("编辑器环境TokenIsNullOrEmpty");
            return;
        }
        if (string.IsNullOrEmpty(purchase.PackageName))
        {
            debuglog("编辑器环境PackageNameIsNullOrEmpty");
            return;
        }
        debuglog("*4*.Time " + purchase.Time);
        debuglog("*4*.Token <hidden>");
        debuglog("*4*.State " + purchase.State);
        debuglog("*4*.OrderId " + purchase.OrderId);
        debuglog("*4*.Signature " + purchase.Signature);
        debuglog("*4*.OriginalJson <hidden>");
        debuglog("*4*.SKU " + purchase.SKU);

        // An unknown SKU is not consumed, so it never reaches the server post.
        switch (purchase.SKU)
        {
            case Buydiamond.SKUzs1:
                AndroidInAppPurchaseManager.Client.Consume(Buydiamond.SKUzs1);
                break;
            case Buydiamond.SKUzs2:
                AndroidInAppPurchaseManager.Client.Consume(Buydiamond.SKUzs2);
                break;
            case Buydiamond.SKUzs3:
                AndroidInAppPurchaseManager.Client.Consume(Buydiamond.SKUzs3);
                break;
            case Buydiamond.SKUzs4:
                AndroidInAppPurchaseManager.Client.Consume(Buydiamond.SKUzs4);
                break;
            case Buydiamond.SKUzs5:
                AndroidInAppPurchaseManager.Client.Consume(Buydiamond.SKUzs5);
                break;
            case Buydiamond.SKUzs6:
                AndroidInAppPurchaseManager.Client.Consume(Buydiamond.SKUzs6);
                break;
        }
    }

    /// <summary>
    /// A successful consume hands the purchase to OnProcessingConsumeProduct; a failed one is only
    /// logged and nothing is posted.
    /// </summary>
    static void OnProductConsumed(BillingResult result)//复核的回调
    {
        debuglog("*5*.OnProductConsumed监听"+ result.Purchase);
        if (result.IsSuccess)
        {
            debuglog("*5*.result.IsSuccess");
            OnProcessingConsumeProduct(result.Purchase);
        }
        else {
            debuglog("*5*.result.IsFalse");
        }
        
    }

    //------------------------------
    //感觉这里是设置回调的监听结果
    static void OnBillingConnected(BillingResult result)
    {
        debuglog("*1*.OnBillingConnected监听"+ result.Response);
        // Unsubscribes before handling the result, so this handler runs at most once per
        // subscription.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
        if (result.IsSuccess)
        {
            debuglog("*1.1*.Store Connection is Successful");
            // The finish handler is attached before the details request so that the reply has a
            // listener.
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
            AndroidInAppPurchaseManager.Client.RetrieveProducDetails();

        }
        else {
            // On failure _isInited stays false, and since ListnersAdded is already set,
            // GoogleStart will not reconnect.
            ViewUtil.ShowFloatTip("Store Connection is Failed "+ result.Message);
            debuglog("*1.1*.Store Connection is Failed"+ result.Message);
        }
    }

    static void OnRetrieveProductsFinised(BillingResult result)
    {
        debuglog("*1.2*.OnRetrieveProductsFinised监听");
        // Also detaches itself first, so a single detail retrieval drives UpdateStoreData.
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
        if (result.IsSuccess)
        {
            debuglog("*1.3*.result.IsSuccess");
            // Runs before the ready flag is set, so owned items are already queued for consumption
            // when isInited turns true.
            UpdateStoreData();
            _isInited = true;
        }
        else {
            debuglog("*1.3*.result.IsFalse"+result.Message);
        }
    }


    static void UpdateStoreData()
    {
        debuglog("*1.4*.UpdateStoreData方法");

        // Each owned item is consumed, and every successful consume goes through OnProductConsumed
        // to the server post, so purchases left unconsumed earlier still get reported.
        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(Buydiamond.SKUzs1))
        {
            AndroidInAppPurchaseManager.Client.Consume(Buydiamond.SKUzs1);
        }

        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(Buydiamond.SKUzs2))
        {
            AndroidInAppPurchaseManager.Client.Consume(Buydiamond.SKUzs2);
        }
        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(Buydiamond.SKUzs3))
        {
            AndroidInAppPurchaseManager.Client.Consume(Buydiamond.SKUzs3);
        }
        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(Buydiamond.SKUzs4))
        {
            AndroidInAppPurchaseManager.Client.Consume(Buydiamond.SKUzs4);
        }
        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(Buydiamond.SKUzs5))
        {
            AndroidInAppPurchaseManager.Client.Consume(Buydiamond.SKUzs5);
        }
        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(Buydiamond.SKUzs6))
        {
            AndroidInAppPurchaseManager.Client.Consume(Buydiamond.SKUzs6);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

}
