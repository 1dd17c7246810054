/*
 * Wraps AppStore for price text and purchases. The singleton getter initialises BuyRecordsOpt the
 * first time it builds the service, so record storage is set up before any Purchase callback
 * writes to it. Purchase checks the pay gate and the product id before calling the store. Every
 * failure, local or reported by the store, goes through Fail, which logs it and calls the fail
 * callback if one was given.
 */
using System;
using System.Globalization;
using UnityEngine;
using Store;

/// <summary>
/// 支付服务: 价格文字和购买. 购买由商店确认, 付款成功的记录进 BuyRecordsOpt (交易号, 收据).
/// 不可支付 (GameGate.CanPay) 或商店未付款都回调失败.
/// </summary>
public class JinxBillingService
{
    private static JinxBillingService _sharedJinxBillingService;

    public static JinxBillingService SharedJinxBillingService
    {
        get
        {
            if (_sharedJinxBillingService == null)
            {
                _sharedJinxBillingService = new JinxBillingService();
                BuyRecordsOpt.instance.init();
            }
            return _sharedJinxBillingService;
        }
    }

    /// <summary>
    /// 商店的本地化价格, 商店没有时用传入的价格
    /// </summary>
    public string GetLocalizedPriceString(string productId, string price)
    {
        string localized = AppStore.GetLocalizedPrice(productId);
        if (string.IsNullOrEmpty(localized))
        {
            return price;
        }
        return localized;
    }

    /// <summary>
    /// 原价: 现价除以折扣, zhekou 为几折 (8 = 八折 = 原价的80%). 折扣无效时就是现价.
    /// </summary>
    public string GetLocalizedYuanjiaPriceString(string productId, string price, string zhekou)
    {
        float nowPrice, discount;
        // Parsing uses the invariant culture, so a comma decimal such as 6,99 fails and the
        // localized current price is returned instead.
        if (!float.TryParse(price, NumberStyles.Float, CultureInfo.InvariantCulture, out nowPrice)
            || !float.TryParse(zhekou, NumberStyles.Float, CultureInfo.InvariantCulture, out discount)
            || discount <= 0 || discount >= 10)
        {
            return GetLocalizedPriceString(productId, price);
        }
        // Example: price 8 at zhekou 8 gives 8 * 10 / 8 = 10. Rounding to two decimals turns 6 *
        // 10 / 7 into 8.57.
        float yuanjia = Mathf.Round(nowPrice * 10f / discount * 100f) / 100f;
        // Unlike the fallback, this is a bare invariant number without store currency formatting.
        return yuanjia.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 购买 productId. 付款成功回调 ok(pushID), 否则 fail(原因).
    /// </summary>
    public void Purchase(string productId, Action<string> ok, Action<string> fail, int pushID)
    {
        if (!GameGate.sharedInstance.CanPay())
        {
            Fail(fail, "pay closed");
            return;
        }
        if (string.IsNullOrEmpty(productId))
        {
            Fail(fail, "no product");
            return;
        }
        AppStore.Buy(productId, (transactionId, receipt) =>
        {
            // The record is stored before ok is called, so it already exists even if ok throws.
            BuyRecordsOpt.instance.NewRecord(productId, transactionId, receipt);
            Debug.Log("JinxBillingService: paid " + productId + " " + transactionId);
            if (ok != null)
            {
                // ok receives the caller's pushID as text, not the transaction id.
                ok(pushID.ToString());
            }
        }, reason => Fail(fail, reason));
    }

    private void Fail(Action<string> fail, string reason)
    {
        Debug.Log("JinxBillingService: purchase failed, " + reason);
        if (fail != null)
        {
            fail(reason);
        }
    }
}
