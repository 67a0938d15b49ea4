/*
 * Round-trips a string through UTF-8 bytes and returns the decoded copy.
 */
using UnityEngine;
using System.Text;

public class UtfText {


	public static string ToUtf(string text) {
		UTF8Encoding utf8 = new UTF8Encoding();
		byte[] utfBytes = utf8.GetBytes(text);		
		return utf8.GetString(utfBytes);
	}
	
}
