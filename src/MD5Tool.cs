/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the digest as hex text.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;
using XLua;

public class MD5Tool {
    public static string GetMD5( string str )
    {
        byte[] inputBytes = Encoding.UTF8.GetBytes( str );
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash( inputBytes );
        // BitConverter gives uppercase pairs such as "0A-1B"; removing the dashes leaves 32 hex
        // characters.
        return BitConverter.ToString( hashBytes ).Replace( "-", String.Empty );
    }
}
