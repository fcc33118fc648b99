/*
 * Static bridge from Unity scripts to the Java class com.welrador.Util on Android. Each public
 * method forwards its arguments to a static Java method through one shared AndroidJavaClass and,
 * where a return type is declared, passes the Java result back. The calls cover app restart, the
 * store page, external links and web views, voice recording and voice chat, sharing text, images,
 * URLs and screenshots, the device MAC address and screen dpi. Two of the methods have empty
 * bodies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class GWPlugin : MonoBehaviour
{
    private static AndroidJavaClass util;
    /// <summary>
    /// The Java class handle is created on first access and then reused by every call below, so
    /// these calls rely on the Android Java runtime being present.
    /// </summary>
    private static AndroidJavaClass UtilClass
    {
        get
        {
            if (util == null)
            {
                util = new AndroidJavaClass("com.welrador.Util");
            }
            return util;
        }
    }

    public static void restart()
    {
        UtilClass.CallStatic("restart");
    }

    public static void showMarket()
    {
        UtilClass.CallStatic("showMarket");
    }



    public static string GetDataPath()   // RESOURCES
    {
        return UtilClass.CallStatic<string>("getResPath");
    }

    public static void openFaceBook()
    {
        UtilClass.CallStatic("openFaceBook");
    }

    public static void openUrl(string url)
    {
        UtilClass.CallStatic("openUrl", url);
    }

    public static void openWebView(string url)
    {
        UtilClass.CallStatic("loadWebView", url);
    }

    public static void startRecordVoice()
    {
        UtilClass.CallStatic("startRecordVoice");
    }

    public static void stopRecordVoice()
    {
        UtilClass.CallStatic("stopRecordVoice");
    }

    /// <summary>
    /// Arguments are passed positionally, so their order and types must match the Java method's
    /// signature.
    /// </summary>
    public static void startVoiceChat(string ctalkId, string channelUser, int serverid, int userId)
    {
        UtilClass.CallStatic("startVoiceChat", ctalkId, channelUser, serverid, userId);
    }

    public static void initVoiceChat(string channel, string name, int serverid, int userId)
    {
        UtilClass.CallStatic("initVoiceChat",  name, serverid, userId);
    }

    public static void stopVoiceChat()
    {
        UtilClass.CallStatic("stopVoiceChat");
    }

    public static void IgnoreBrokenPipe()
    {}

    public static void InitShare(bool isInReview)
    {
        UtilClass.CallStatic("initShare");
    }

    public static string MacAddress
    {
        get
        {
            return UtilClass.CallStatic<string>("getLocalMacAddress");
        }
    }

    public static void ShareContent(string content)
    {
        UtilClass.CallStatic("shareText", content);
    }

    public static void ShareImage(string title, string url)
    {
        UtilClass.CallStatic("shareImage", title, url);
    }

    public static void ShareUrl(string content, string imageRemotePath, string url)
    {
        UtilClass.CallStatic("shareUrl", content, imageRemotePath, url);
    }

    /// <summary>
    /// This is a coroutine, so it must be started with StartCoroutine for the one-second delay to
    /// take effect.
    /// </summary>
    public static IEnumerator ShareScreen(string content)
    {
        string filePath = AssetLoader.persistentDataPath + "/screen.png";
        // CaptureScreenshot writes its file at the end of the frame, not at once; the wait that
        // follows gives the file time to exist before ShareImage reads filePath.
        Application.CaptureScreenshot("screen.png");
        yield return new WaitForSeconds(1);
        ShareImage(content, filePath);
    }

    public static void ClearIconNumber()
    {
    }


    public static bool isShareEnabled()
    {
        return UtilClass.CallStatic<bool>("isShareEnabled");
    }

    /// <summary>
    /// The Java side returns an int, which is widened to float on return.
    /// </summary>
    public static float dpi()
    {
        return UtilClass.CallStatic<int>("dpi");
        
    }







}
