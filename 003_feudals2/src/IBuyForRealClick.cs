/*
 * Handles a real-money purchase of a store item. A click starts a Unibiller purchase for the
 * product found in GameState.PurchaseDictionary under the sku name. A second private method can
 * instead build the same purchase details as JSON and send them as an HTTP request through the PHP
 * server connection.
 */
using UnityEngine;
using feudals2;
using FeodalsWebsockets;

namespace feudals2
{
    public class IBuyForRealClick : IClick
    {
        private readonly string skuName;
        private readonly string marketSkuName;
        private readonly int itemCount;
        private readonly string marketPriceAsString;
        private readonly float uePrice;
        private readonly float curPrice;

        public IBuyForRealClick(string _skuName, string _marketSkuName, int _itemCount, string _marketPriceAsString, float _uePrice, float _curPrice)
        {
            this.skuName = _skuName;
            this.marketSkuName = _marketSkuName;
            this.itemCount = _itemCount;
            this.marketPriceAsString = _marketPriceAsString;
            this.uePrice = _uePrice;
            this.curPrice = _curPrice;
        }

        public void onClick()
        {
            // Skus that are not in the dictionary are ignored without any log or message.
            if (GameState.PurchaseDictionary.ContainsKey(skuName))
            {
                Unibiller.initiatePurchase(GameState.PurchaseDictionary[skuName]);
                Log.e("purchase initiate" + skuName);
            }
        }



        /// <summary>
        /// Packs all six purchase fields into a JSON object and embeds it as param4 of a wrapper
        /// request path. The path also carries the user id, locale, session token, global user id
        /// and current server time. The result is wrapped under an "http" key and sent as a managed
        /// custom message.
        /// </summary>
        private void onClickRequestViaWebSocket()
        {
            JObject paramsJSONObj = new JObject();
            paramsJSONObj.AddField("skuName", skuName);
            paramsJSONObj.AddField("marketSkuName", marketSkuName);
            paramsJSONObj.AddField("itemCount", itemCount);
            paramsJSONObj.AddField("marketPriceAsString", marketPriceAsString);
            paramsJSONObj.AddField("uePrice", uePrice);
            paramsJSONObj.AddField("curPrice", curPrice);

            JObject dataContainer = new JObject();
            dataContainer.AddField("host", "game-server.example");
            // The format arguments fill slots {0} to {7} in order. The literal 36 fills id, and 0
            // fills param1.
            dataContainer.AddField("path", string.Format(
                    "/wrapper2.php?id={0}&user_id={1}&lc={2}&token={3}&param1={4}&param2={5}&param3={6}&param4={7}",
                    36, GameState.user_id, GameState.locale, GameState.token,
                    0, GameState.currentUser.globalId, ServerTimer.CurrentServerTimeInSecond, paramsJSONObj.ToString()
                    ));

                    JObject requestContainer = new JObject();
                    requestContainer.AddField("http", dataContainer);
                    string requestString = requestContainer.ToString();

                    // responseId stays -1 when no PhpServerData instance exists, and in that case
                    // nothing is sent.
                    int responseId = -1;
                    if (PhpServerData.instance != null)
                    {
                        responseId = ServerConnection.SendManagedCustomMessage(PhpServerData.instance.PhpServerConnection, requestString);
                    }
        }



    }
}
