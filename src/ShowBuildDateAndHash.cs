/*
 * Fills this object's TextMeshProUGUI with the build date and short hash once the long hash
 * request completes.
 */
using UnityEngine;
using TMPro;
using System;

public class ShowBuildDateAndHash : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        BuildDateAndHash.StartAndroidLoading(UpdateText);
    }

    void UpdateText()
    {
        var hashString = "Build date: " + BuildDateAndHash.GetBuildDate() + " " + Environment.NewLine + "Hash: " + BuildDateAndHash.GetShortHash();
        GetComponent<TextMeshProUGUI>().text = hashString;
    }
}
