/*
 * Starts two coroutines that download plain text. One fills newsText with the news or, on error,
 * hides newsObj and writes an error message. The other compares the downloaded version with the
 * text already in versionText, hiding newsObj when they match and moving it to (18, 50, 0) when
 * they differ. Both touch newsObj and finish in no fixed order. ShowAbout and HideAbout toggle the
 * about panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WebTextFileChecker : MonoBehaviour
{
    public Text newsText;

    public Text versionText;

    private string currentVersion;
    private string onlineVersion;

    public GameObject newsObj;

    public GameObject about;

    public void Start()
    {

        StartCoroutine(CheckNews());
        StartCoroutine(CheckVersion());
    }

    IEnumerator CheckVersion()
    {
        WWW version = new WWW("http://news.example/version/raw");

        yield return version;

        onlineVersion = version.text;

        currentVersion = versionText.text;

        print("current " + currentVersion);
        print("online " + onlineVersion);

        // A failed request is only logged and leaves newsObj as it is; the comparison is exact, so
        // any difference in whitespace counts as a different version.
        if (version.error != null)
        {
            Debug.Log ("Error .. "+version.error);
        }
        // If same version, hide news window
        else if (currentVersion == onlineVersion)
        {
            print("Same Version");
            newsObj.SetActive(false);
        }
        else
        {
            newsObj.transform.position = new Vector3(18, 50, 0);
            print("Different Version");
            
        }
    }

    IEnumerator CheckNews()
    {
            WWW news = new WWW("http://news.example/news/raw");
            
            yield return news;

            if (news.error != null)
            {
                newsObj.SetActive(false);
                Debug.Log ("Error .. "+news.error);

                // Can be used to display error message
                newsText.text = "Error loading news.";

            }
            else
            {
                newsText.text = news.text;
                Debug.Log ("Found ... ==>"+news.text+"<==");
            
            }
    }

    public void ShowAbout()
    {
        about.SetActive(true);
    }

    public void HideAbout()
    {
        about.SetActive(false);
    }
}
