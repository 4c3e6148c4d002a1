// Stand-in of the Google Play OBB Downloader sample (DownloadObbExample, as the project edited it): logs the check; there is no expansion file to fetch.
using UnityEngine;

public class DownloadObbExample : MonoBehaviour
{
    public void checkInternetConnection()
    {
        Debug.Log("DownloadObbExample.checkInternetConnection");
    }
}
