// Stands in for the Java billing SDK (Google Play in-app purchases) behind the game activity's CMP* methods:
// it keeps the product ids the game registers, answers a product request with the store's prices and every
// purchase unpaid (the player cancelled), both on the next frame through UnitySendMessage to the scene's
// "DeviceListener" object, as the Java side does. No purchase completes through the stand-in.
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class GooglePlayBilling
    {
        /// <summary>The scene object that receives the Java callbacks.</summary>
        public const string Listener = "DeviceListener";
        /// <summary>PAY_FAILED_CANCEL: the answer to every purchase.</summary>
        public const int Unpaid = 204;

        /// <summary>The store's products and their shown prices.</summary>
        public static readonly Dictionary<string, string> Prices = new Dictionary<string, string>
        {
            { "diamonds_60", "US$0.99" },
            { "diamonds_300", "US$4.99" },
            { "diamonds_980", "US$14.99" },
            { "common_weekly_card", "US$1.99" },
            { "senior_weekly_card", "US$4.99" },
            { "gold_skins_trial_card", "US$0.99" },
            { "yiyuan_activity", "US$0.99" },
            { "nyear_hero_1", "US$2.99" },
            { "hero_153", "US$2.99" },
        };

        /// <summary>The ids the game registered with CMPInitPurchase (kept by the SDK across starts).</summary>
        public static readonly List<string> ProductIds = new List<string>();
        /// <summary>Every product id asked for with CMPBuyProduct, in order.</summary>
        public static readonly List<string> BuyRequests = new List<string>();

        /// <summary>Runs an activity method that belongs to billing; false for other methods.</summary>
        public static bool Handle(string method, object[] args)
        {
            switch (method)
            {
                case "CMPInitPurchase":
                    ProductIds.Clear();
                    foreach (JsonNode id in JsonNode.Parse((string)args[3]).AsArray())
                        ProductIds.Add((string)id);
                    return true;
                case "CMPRequestProducts":
                {
                    JsonArray items = new JsonArray();
                    foreach (string id in ProductIds.Count > 0 ? ProductIds : new List<string>(Prices.Keys))
                    {
                        string price;
                        if (Prices.TryGetValue(id, out price))
                            items.Add(new JsonObject { ["productId"] = id, ["price"] = price });
                    }
                    string info = items.ToJsonString(new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
                    SdkCallbacks.NextFrame(() => UnitySendMessage(Listener, "sendPurchaseInfo", info));
                    return true;
                }
                case "CMPBuyProduct":
                {
                    string productId = (string)args[2];
                    BuyRequests.Add(productId);
                    string result = new JsonObject { ["status"] = Unpaid, ["productId"] = productId }.ToJsonString();
                    SdkCallbacks.NextFrame(() => UnitySendMessage(Listener, "payCallBack", result));
                    return true;
                }
            }
            return false;
        }

        /// <summary>Unity's UnityPlayer.UnitySendMessage: calls the method on the named active object's scripts.</summary>
        public static void UnitySendMessage(string objectName, string method, string message)
        {
            GameObject go = GameObject.Find(objectName);
            if (go == null || !EngineLoop.SendMessageTo(go, method, message))
                Debug.LogError("UnitySendMessage: no receiver " + objectName + "." + method);
        }
    }
}
