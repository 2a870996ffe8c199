// Stand-in for the in-app store (billing is not rebuilt). It answers unpaid: a buy is logged as not
// gone through and nothing is called back. Only a test's own MarkPaid call makes a product paid; a buy
// of a paid product then calls OnPurchaseSucceeded with (category, id, amount).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class InAppStore
{
    public static Action<string, string, float> OnPurchaseSucceeded;
    static readonly HashSet<string> paid = new HashSet<string>();

    public static void BuyProduct(string productId)
    {
        if (!paid.Contains(productId))
        {
            Debug.Log("Store: the purchase of " + productId + " did not go through");
            return;
        }
        OnPurchaseSucceeded?.Invoke("inapp", productId, 0.99f);
    }

    public static void MarkPaid(string productId)
    {
        paid.Add(productId);
    }
}
