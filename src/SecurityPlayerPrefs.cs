/*
 * The game's saved data, kept through PlayerPrefs so that neither key nor value stands there as
 * plain text: the key is stored as its hash and the value encrypted with AES.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class SecurityPlayerPrefs
{
	private const string SECRET = "com.fenvonix.crimescene";

	private static string hashKey(string key)
	{
		return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(SECRET + key)));
	}

	private static Aes cipher(string key)
	{
		Aes aes = Aes.Create();
		aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(SECRET));
		aes.IV = MD5.HashData(Encoding.UTF8.GetBytes(key));
		return aes;
	}

	public static void SetString(string key, string value)
	{
		using (Aes aes = cipher(key))
		{
			byte[] encrypted = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), aes.IV);
			PlayerPrefs.SetString(hashKey(key), Convert.ToBase64String(encrypted));
		}
	}

	/// <summary>
	/// An absent key gives defaultValue; a stored value is never empty, since it holds at least
	/// one cipher block.
	/// </summary>
	public static string GetString(string key, string defaultValue)
	{
		string stored = PlayerPrefs.GetString(hashKey(key), string.Empty);
		if (stored.Length == 0)
			return defaultValue;
		using (Aes aes = cipher(key))
		{
			return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(stored), aes.IV));
		}
	}

	public static void SetInt(string key, int value)
	{
		SetString(key, value.ToString());
	}

	public static int GetInt(string key, int defaultValue)
	{
		return Int32.Parse(GetString(key, defaultValue.ToString()));
	}
}
