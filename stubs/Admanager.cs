// Stand-in for the ad service: it shows no ad, it only says that a video ad was asked for.
using UnityEngine;

public class Admanager : MonoBehaviour
{
    public static Admanager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void showvideo()
    {
        Debug.Log("ad: video ad requested");
    }
}
