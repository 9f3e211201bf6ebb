// Stand-in for the phone's store: Google Play billing through its Unity plugin (GoogleIAB,
// GoogleIABManager, GooglePurchase), which the shop's buy screen calls for goods bought with real
// money. No money is behind it: every purchase is answered unpaid (purchaseFailedEvent), unless a
// test's own call (GoogleIAB.MarkPaid) has marked the next purchase of that product paid; that one
// succeeds with the purchase token the test gave (the token that the test also gives the server).
using System;
using System.Collections.Generic;

public class GooglePurchase
{
    public string productId;
    public string purchaseToken;
}

public static class GoogleIABManager
{
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    /// <summary>The error and the store's response code (1: the user did not pay).</summary>
    public static event Action<string, int> purchaseFailedEvent;

    internal static void Succeeded(GooglePurchase purchase) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
    internal static void Failed(string error, int response) { if (purchaseFailedEvent != null) purchaseFailedEvent(error, response); }
}

public static class GoogleIAB
{
    static readonly Dictionary<string, Queue<string>> s_Paid = new Dictionary<string, Queue<string>>();

    /// <summary>A test's own call: the next purchase of the product is paid, under this purchase token.</summary>
    public static void MarkPaid(string productId, string purchaseToken)
    {
        if (!s_Paid.ContainsKey(productId)) s_Paid[productId] = new Queue<string>();
        s_Paid[productId].Enqueue(purchaseToken);
    }

    public static void purchaseProduct(string sku)
    {
        Queue<string> paid;
        if (s_Paid.TryGetValue(sku, out paid) && paid.Count > 0)
            GoogleIABManager.Succeeded(new GooglePurchase { productId = sku, purchaseToken = paid.Dequeue() });
        else
            GoogleIABManager.Failed("The purchase of " + sku + " was not paid.", 1);
    }
}
