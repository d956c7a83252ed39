/*
 * Encode turns the string's UTF-16 bytes into Base64 text, and Decode reverses this exactly.
 * Decode throws on input that is not valid Base64.
 */
using UnityEngine;
using System.Text;
using System;

public class Encryption : MonoBehaviour {
	
    public static string Encode (string data)
    {
     byte[] bytes = Encoding.Unicode.GetBytes(data);
     return Convert.ToBase64String(bytes);
    }
 
    public static string Decode(string data)
    {
      byte[] stringInByte = Convert.FromBase64String(data);
      return Encoding.Unicode.GetString(stringInByte);
    }
}
