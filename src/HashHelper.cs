/*
 * Computes file checksums as lowercase hex strings. Each method streams the file through its hash
 * algorithm and formats every byte with "x2". A file that does not exist yields an empty string,
 * while other I/O errors from opening or reading are not caught.
 */
using UnityEngine;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public class HashHelper
{
        public static  string ComputeMD5(string fileName)
        {
            string hashmd5 = string.Empty;
            if(File.Exists(fileName))
            {
                // 计算文件的MD5值  
                using(FileStream fs = new FileStream(fileName,FileMode.Open,FileAccess.Read))
                {
                    var md5=System.Security.Cryptography.MD5.Create();
                    // ComputeHash reads the stream in chunks to its end, so the file is hashed
                    // without being loaded whole into memory. The 16-byte MD5 digest becomes 32
                    // hex characters.
                    byte[] fileMD5 =md5.ComputeHash(fs);
                    md5.Clear();
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < fileMD5.Length; i++)
                    {
                        sb.Append(fileMD5[i].ToString("x2"));
                    }
                    hashmd5 = sb.ToString();
                }               
            }
            return hashmd5;
        }


        public static string ComputeCRC32(string fileName)
        {
            string hashCRC32 = string.Empty;
            if (File.Exists(fileName))
            {
                // 计算文件的CRC32值  
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    var crc32 = new Crc32();
                    // Crc32 is used through the same ComputeHash and Clear calls as the library
                    // algorithms, and its bytes are formatted the same way.
                    byte[] fileCrc32 = crc32.ComputeHash(fs);
                    crc32.Clear();
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < fileCrc32.Length; i++)
                    {
                        sb.Append(fileCrc32[i].ToString("x2"));
                    }
                    hashCRC32 = sb.ToString();
                }
            }
            return hashCRC32;
        }

        public static string ComputeSHA1(string fileName)
        {
            string hashSHA1 = string.Empty;
            if (File.Exists(fileName))
            {
                // 计算文件的SHA1值  
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    var sha1 = System.Security.Cryptography.SHA1.Create();
                    // The 20-byte SHA-1 digest formats to 40 hex characters.
                    byte[] fileSha1 = sha1.ComputeHash(fs);
                    sha1.Clear();
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < fileSha1.Length; i++)
                    {
                        sb.Append(fileSha1[i].ToString("x2"));
                    }
                    hashSHA1 = sb.ToString();
                }
            }
            return hashSHA1;
        }
}
