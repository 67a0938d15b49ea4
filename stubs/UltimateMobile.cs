// Stand-in of the cross-platform mobile plug-in's notification and share services the game calls:
// nothing is shown or sent; each says through Debug.Log what it was asked.
using UnityEngine;

public class UM_NotificationController : SA.Pattern.Singleton<UM_NotificationController>
{
    public void CancelAllLocalNotifications()
    {
        Debug.Log("UM_NotificationController.CancelAllLocalNotifications");
    }

    public void ShowNotificationPoup(string title, string message)
    {
        Debug.Log("UM_NotificationController.ShowNotificationPoup: " + title + ": " + message);
    }
}

public static class UM_ShareUtility
{
    public static void ShareMedia(string caption, string message, Texture2D texture)
    {
        Debug.Log("UM_ShareUtility.ShareMedia with image " + texture.name + ": " + caption + " | " + message);
    }

    public static void SendMail(string subject, string body, string recipients)
    {
        Debug.Log("UM_ShareUtility.SendMail to " + recipients + ": " + subject + " | " + body);
    }
}
