using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class AndroidStreamingAssetDownloader : MonoBehaviour
{
    public static AndroidStreamingAssetDownloader singleton;

    // This is here only because in builds since 2020 awake is not automatically called / awake is not fast enough
    public void FastInit()
    {
        // Set explicitly because BuildDateAndHash needs singleton immediately after AddComponent.
        singleton = this;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void DoDownloadAndUpdate(string url, System.Action androidCallback = null)
    {
        StartCoroutine(LoadWithWebRequest(url, androidCallback));
    }

    /// <summary>
    /// Always invokes the callback, even on error, so the display updates either way.
    /// </summary>
    static IEnumerator LoadWithWebRequest(string url, System.Action androidCallback)
    {
        using UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("WWW error: " + www.error);
        }
        else
        {
            // The URL's file name picks which cached value is replaced.
            if (url.Contains(BuildDateAndHash.filenameBuildDate))
            {
                BuildDateAndHash.SetBuildDate(www.downloadHandler.text);

            }
            else if (url.Contains(BuildDateAndHash.filenameShortHash))
            {
                BuildDateAndHash.SetShortHash(www.downloadHandler.text);

            }
            else if (url.Contains(BuildDateAndHash.filenameLongHash))
            {
                BuildDateAndHash.SetLongHash(www.downloadHandler.text);
            }
        }
        androidCallback?.Invoke();
    }
}
