// Stand-in of the Pushwoosh Unity plugin (PushNotificationsAndroid): logs the tags it is given, registers nothing.
using UnityEngine;

public class PushNotificationsAndroid : MonoBehaviour
{
    public void setStringTag(string tagName, string tagValue)
    {
        Debug.Log("Pushwoosh setStringTag: " + tagName + " = " + tagValue);
    }
}
