/*
 * Static helpers that pass notification scheduling, cancellation and alert popups to a Java class
 * through Unity's Android bridge.
 */
using UnityEngine;

class Utilities
{
	private static string notificationClassName = "com.fenvonix.utilities.UnityNotification";
	private static string mainActivityClassName = "com.unity3d.player.UnityPlayerActivity";

	public static void SendNotification(int id, long delay, string title, string message)
	{
		using AndroidJavaClass jc = new AndroidJavaClass (notificationClassName);	
		if (jc != null) {
			// The delay is multiplied by 1000 before crossing, so 60 is sent as 60000.
			jc.CallStatic ("SetNotification", 
				id, delay * 1000, title, message, "app_icon", mainActivityClassName);
		}
	}

	public static void CancelNotification(int id)
	{
		using AndroidJavaClass jc = new AndroidJavaClass (notificationClassName);	
		if (jc != null) {
			jc.CallStatic ("CancelNotification", id);
		}
	}

	public static void PopupAlert(string title, string message, string cancel, string ok, string arg)
	{
		using AndroidJavaClass jc = new AndroidJavaClass (notificationClassName);	
		if (jc != null) {
			// GameObject, the scene object name Number and Reel also message, and
			// ResultConfirmView are sent along with arg.
			jc.CallStatic ("PopupAlert", title, message, cancel, ok, "GameObject", "ResultConfirmView", arg);
		}
	}
}

class EmptyHelper
{
}
