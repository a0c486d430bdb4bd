/*
 * Encrypts strings to Base64 with Rijndael and decrypts them back, using a password that Text
 * builds at run time. Crypt and Decrypt(string) call Text. The string overloads encode text as
 * UTF-16, derive a 32-byte key and a 16-byte IV from the password and a fixed salt, and pass raw
 * bytes to the byte-array overloads. Those run the bytes through a CryptoStream writing into a
 * MemoryStream.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;





namespace ZalvoVel_CL
{
  class Crypting
  {
    internal Crypting ()
    {
    }


    /// <summary>
    /// Returns the same 64 characters on every call because the seeds are fixed; each character is
    /// 32 plus a value mod 32, so all lie in code points 32 to 63.
    /// </summary>
    private string Text ()
    {
        char [] aS = new char [64];
        int nX = 37;
        int nY = 101;

        for ( int i = 0; i < 64; i++)
        {
            aS [i] = (char) (32 + ( (nX*nX + nX + nY + 17) % 32));
            nX += 2*nY % 331;
            nY += 2*nX % 133;
        }
        return (new string (aS));
    }


    internal string Crypt (string s)
    {
        return (Encrypt (s, Text ())); 
    }
    
    internal string Decrypt (string s)
    {
        return (Decrypt (s, Text ())); 
    }







    private byte [] Encrypt (byte [] clearData, byte [] Key, byte [] IV)
    {
        MemoryStream ms = new MemoryStream();
        if ( ms == null ) return (null);

        Rijndael alg = Rijndael.Create();
        
        alg.Key = Key;
        alg.IV = IV;
        CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
        cs.Write(clearData, 0, clearData.Length);
        // Close flushes the final padded block into ms, so ToArray is only complete after it.
        cs.Close();
        byte[] encryptedData = ms.ToArray();
        return encryptedData;
    }

    private byte [] Decrypt (byte [] cipherData, byte [] Key, byte [] IV)
    {
        MemoryStream ms = new MemoryStream();
        
        Rijndael alg = Rijndael.Create();

        alg.Key = Key;
        alg.IV = IV;
        CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
        cs.Write(cipherData, 0, cipherData.Length);
        // Close checks and removes padding, so a wrong key or damaged data can throw here; the
        // string overload catches it.
        cs.Close();
        byte[] decryptedData = ms.ToArray();
        return decryptedData;
    }

    private string Encrypt (string clearText, string Password)
    {
        byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText); 
        PasswordDeriveBytes pdb = new PasswordDeriveBytes (Password, new byte [] {0x53, 0x41, 0x4c, 0x54, 
                                                        0x2d, 0x50, 0x4c, 0x41, 0x43, 0x45, 0x48, 0x4f, 0x4c});
        // GetBytes continues one derivation stream, so the key must be read before the IV, in the
        // same order as in Decrypt.
        byte[] encryptedData = Encrypt (clearBytes, pdb.GetBytes (32), pdb.GetBytes (16)); 
        if ( encryptedData == null ) return ("");
        return Convert.ToBase64String(encryptedData);
    }

    private string Decrypt (string cipherText, string Password)
    {
        string sResult;
        try
        {
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes (Password, new byte [] {0x53, 0x41, 0x4c, 0x54, 
                                                            0x2d, 0x50, 0x4c, 0x41, 0x43, 0x45, 0x48, 0x4f, 0x4c});
            byte[] decryptedData = Decrypt (cipherBytes, pdb.GetBytes (32), pdb.GetBytes (16));
            sResult = System.Text.Encoding.Unicode.GetString (decryptedData);
        }
        catch
        {
            // Bad Base64 or a failed decryption yields an empty string, the same result as
            // decrypting an encrypted empty string.
            sResult = ""; 
        }
        return sResult;
    }
  }




}
