// Replacement for the EncryptedPlayerPrefs script, written from the game's calls: values are kept
// in PlayerPrefs under hashed keys, encrypted and sealed together with their key (AES-GCM), so a
// value edited outside reads as missing.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
    static readonly byte[] secret = SHA256.HashData(Encoding.UTF8.GetBytes("EncryptedPlayerPrefs of the cannon game"));

    static string StoredKey(string key)
    {
        return Convert.ToHexString(HMACSHA256.HashData(secret, Encoding.UTF8.GetBytes(key)), 0, 12);
    }

    public static void SetString(string key, string value)
    {
        byte[] plain = Encoding.UTF8.GetBytes(value);
        byte[] sealedValue = new byte[12 + 16 + plain.Length];
        RandomNumberGenerator.Fill(sealedValue.AsSpan(0, 12));
        using (var aes = new AesGcm(secret, 16))
            aes.Encrypt(sealedValue.AsSpan(0, 12), plain, sealedValue.AsSpan(28), sealedValue.AsSpan(12, 16), Encoding.UTF8.GetBytes(key));
        PlayerPrefs.SetString(StoredKey(key), Convert.ToBase64String(sealedValue));
    }

    public static string GetString(string key, string defaultValue = "")
    {
        try
        {
            byte[] sealedValue = Convert.FromBase64String(PlayerPrefs.GetString(StoredKey(key)));
            if (sealedValue.Length < 28)
                return defaultValue;
            byte[] plain = new byte[sealedValue.Length - 28];
            using (var aes = new AesGcm(secret, 16))
                aes.Decrypt(sealedValue.AsSpan(0, 12), sealedValue.AsSpan(28), sealedValue.AsSpan(12, 16), plain, Encoding.UTF8.GetBytes(key));
            return Encoding.UTF8.GetString(plain);
        }
        catch (Exception e) when (e is FormatException || e is CryptographicException)
        {
            return defaultValue;
        }
    }

    public static void SetInt(string key, int value)
    {
        SetString(key, value.ToString(CultureInfo.InvariantCulture));
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        int value;
        return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
    }
}
