/*
 * Schedules and cancels one Android local notification through a Java plugin class created in
 * Awake. Start cancels any pending bonus reminder, and quitting schedules a new one for the
 * player's next bonus time. A static flag allows one schedule per run.
 */
using System;
using UnityEngine;
using UnityEngine.Scripting;

public class NotificationUtils : MonoBehaviour {

		static AndroidJavaClass _utils;

		static bool notificationAdded = false;

		void Awake()
		{
				_utils = new AndroidJavaClass("net.agasper.unitynotification.UnityNotificationManager");
		}

		void Start()
		{
				RemoveNotification();
		}

		void OnApplicationQuit()
		{
				StartNotification();
		}

		public static void StartNotification()
		{
            if (notificationAdded)
                return;

            notificationAdded = true;

			string _bonusText = Localization.instance.Get("text_notification_bonus");
			// &value becomes twice the stored rewarded_prize; the default 2000 gives 4000.
			_bonusText = _bonusText.Replace("&value", string.Format("{0:0}", PlayerPrefs.GetInt("rewarded_prize", 2000) * 2));
				// The delay is the seconds until the next bonus, truncated to a long; a bonus time
				// already past gives a negative delay.
				AddNotification((long)World.player.get_next_bonus_time().Subtract(DateTime.Now).TotalSeconds, 
						GameConfData.Instance.m_AppName, 
						_bonusText,
					new Color32(183, 28, 28, 255), 
						true, true, true, "app_icon");
		}

		public static void RemoveNotification()
		{
				// _utils is null until Awake has run, and then these calls do nothing.
				if (_utils != null) {
						_utils.CallStatic("CancelNotification", 1);
				}
		}

		public static void AddNotification(long afterSeconds, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
		{
				if (_utils != null) {
						// Packs RGB into one int. (183, 28, 28) gives 183·65536 + 28·256 + 28 =
						// 12000284.
						int color = (bgColor.r * 256 * 256) + (bgColor.g * 256) + bgColor.b;
						int sound_int = sound ? 1 : 0;
						int vibrate_int = vibrate ? 1 : 0;
						int lights_int = lights ? 1 : 0;
						// Id 1 matches the id CancelNotification removes. The delay is turned into
						// milliseconds, and the message is passed twice.
						_utils.CallStatic("SetNotification", 1, afterSeconds * 1000, title, message, message, sound_int, vibrate_int, lights_int, bigIcon, "notify_icon_small", color);
				}
		}

		public static void OpenInMarket(string packageName)
		{
				Application.OpenURL("https://play.google.com/store/apps/details?id=" + packageName);
		}

		public static string getPackageName()
		{
				return GameConfData.Instance.m_BundleAndroid;
		}

		public static string getVersionCode()
		{
				using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayerNativeActivity")) {
						return unityPlayer.CallStatic<string>("getMyVersionCode");
				}
		}
}
