using System.Collections;
using UnityEngine;

/// <summary>
/// Builds the store link from the running app's package id and opens it for rating or sharing by
/// text on Android.
/// </summary>
public class ShareAndRate : MonoBehaviour
{
    string body;
    private string subject = "This Game is Owsome";

    private void Update()
    {
        // The share text is rebuilt every frame from the app identifier, so it is ready whenever
        // the share button is pressed.
        var str=(Application.identifier);
        body = ("To try this amazing game please follow link \nhttps://play.google.com/store/apps/details?id="+str);
    }
    public void rate()
    {
        var str = (Application.identifier);
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + str);
    }

    public void OnAndroidTextSharingClick()
    {
        StartCoroutine(ShareAndroidText());
    }
    IEnumerator ShareAndroidText()
    {
        // Waits for the end of the frame so the intent is started outside the current UI click
        // callback.
        yield return new WaitForEndOfFrame();

        //create intent for action send
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Uses the ACTION_SEND intent with a plain-text type so any app that accepts text can take
        // the share.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        //set the type of sharing that is happening
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");

        //add data to be passed to the other activity i.e. the data to be sent
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        //get the current activity
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        //start the activity by sending the intent data
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", jChooser);

    }
}
