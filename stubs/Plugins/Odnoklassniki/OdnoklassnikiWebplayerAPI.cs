// Stand-in of the Odnoklassniki (OK.ru) web-player SDK (OdnoklassnikiWebplayerAPI): logs the payment asked for; no payment is made.
using UnityEngine;

public class OdnoklassnikiWebplayerAPI
{
    public static readonly OdnoklassnikiWebplayerAPI instance = new OdnoklassnikiWebplayerAPI();

    public void JSshowPayment(string name, string description, string code, int price, string options, string attributes, string currency, string callback)
    {
        Debug.Log("Odnoklassniki JSshowPayment (stand-in, not paid): " + name + ", " + code + ", " + price + " " + currency + ", " + attributes);
    }
}
