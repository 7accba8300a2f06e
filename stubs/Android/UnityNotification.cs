/*
 * Stand-in for the device's notification plug-in, the Java class
 * com.fenvonix.utilities.UnityNotification that Utilities reaches through AndroidJavaClass: no
 * device shows anything. Notifications are kept by id and printed; the alert is a dialog laid on
 * top of the scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.fenvonix.utilities
{
	public static class UnityNotification
	{
		/// <summary>What is scheduled: id to the time it shows and its message.</summary>
		public static readonly Dictionary<int, KeyValuePair<DateTime, string>> scheduled = new Dictionary<int, KeyValuePair<DateTime, string>>();

		/// <summary>Schedules, or replaces by id, a notification delayMs from now.</summary>
		public static void SetNotification(int id, long delayMs, string title, string message, string icon, string activity)
		{
			DateTime when = DateTime.Now.AddMilliseconds(delayMs);
			scheduled[id] = new KeyValuePair<DateTime, string>(when, message);
			Debug.Log("Notification " + id + " at " + when.ToString("yyyy-MM-dd HH:mm:ss") + ": " + title + ": " + message);
		}

		public static void CancelNotification(int id)
		{
			scheduled.Remove(id);
			Debug.Log("Notification " + id + " cancelled");
		}

		/// <summary>Shows a dialog with a cancel and an ok button; ok sends method(arg) to the
		/// object of that name. Either closes the dialog.</summary>
		public static void PopupAlert(string title, string message, string cancel, string ok, string objectName, string method, string arg)
		{
			GameObject dialog = new GameObject("Alert");
			dialog.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
			Label(dialog, title, 100);
			Label(dialog, message, 40);
			AddButton(dialog, cancel, -120, delegate { UnityEngine.Object.Destroy(dialog); });
			AddButton(dialog, ok, 120, delegate
			{
				UnityEngine.Object.Destroy(dialog);
				GameObject.Find(objectName).SendMessage(method, arg);
			});
		}

		private static void Label(GameObject parent, string text, float y)
		{
			GameObject label = new GameObject();
			label.AddComponent<Text>().text = text;
			label.transform.SetParent(parent.transform, false);
			label.transform.localPosition = new Vector3(0, y);
		}

		private static void AddButton(GameObject dialog, string text, float x, UnityEngine.Events.UnityAction onClick)
		{
			GameObject button = new GameObject(text);
			button.AddComponent<Image>();
			button.AddComponent<Button>().onClick.AddListener(onClick);
			button.transform.SetParent(dialog.transform, false);
			button.transform.localPosition = new Vector3(x, -60);
			Label(button, text, 0);
		}
	}
}
