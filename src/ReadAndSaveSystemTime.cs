using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// A saved date and time (the start of the limited-time offer), kept in PlayerPrefs as
/// "yyyy-MM-dd HH:mm:ss" local time; before one is saved it reads as DateTime.MinValue.
/// </summary>
public class ReadAndSaveSystemTime
{
	private const string SavedSystemTimeKey = "SavedSystemTime";
	private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

	public static DateTime GetSavedSystemTime()
	{
		return DateTime.ParseExact(PlayerPrefs.GetString(SavedSystemTimeKey, DateTime.MinValue.ToString(TimeFormat, CultureInfo.InvariantCulture)), TimeFormat, CultureInfo.InvariantCulture);
	}

	public static void SetSavedSystemTime(DateTime time)
	{
		PlayerPrefs.SetString(SavedSystemTimeKey, time.ToString(TimeFormat, CultureInfo.InvariantCulture));
	}
}
