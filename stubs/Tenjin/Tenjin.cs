// Stand-in for the Tenjin SDK (tracking): getInstance hands out one instance per API key, and the
// instance records and logs every call it is told instead of sending anything.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Tenjin
{
    private static readonly Dictionary<string, BaseTenjin> _instances = new Dictionary<string, BaseTenjin>();

    /// <summary>
    /// The same key returns the same instance, so callers reading the records see every call made
    /// with that key.
    /// </summary>
    public static BaseTenjin getInstance(string apiKey)
    {
        var key = apiKey ?? "";
        if (!_instances.TryGetValue(key, out var instance))
        {
            instance = new BaseTenjin();
            _instances[key] = instance;
        }

        return instance;
    }
}

public class BaseTenjin
{
    /// <summary>
    /// Every call in order, written as "Name(arg, ...)", e.g. "OptIn()" or
    /// "SendEvent(session_end, 42)"; null arguments read "null".
    /// </summary>
    public readonly List<string> Calls = new List<string>();

    public void Connect() => Record("Connect");

    public void OptIn() => Record("OptIn");

    public void OptOut() => Record("OptOut");

    public void SendEvent(string eventName) => Record("SendEvent", eventName);

    public void SendEvent(string eventName, string eventValue) => Record("SendEvent", eventName, eventValue);

    public void Transaction(string productId, string currencyCode, int quantity, double unitPrice,
        string transactionId, string receipt, string signature) =>
        Record("Transaction", productId, currencyCode, quantity.ToString(CultureInfo.InvariantCulture),
            unitPrice.ToString(CultureInfo.InvariantCulture), transactionId, receipt, signature);

    private void Record(string name, params string[] args)
    {
        var call = name + "(" + string.Join(", ", System.Array.ConvertAll(args, a => a ?? "null")) + ")";
        Calls.Add(call);
        Debug.Log("Tenjin: " + call);
    }
}
