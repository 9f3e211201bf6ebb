using System.Security.Cryptography;
using System.Text;

/// <summary>
/// AES-128-CBC with PKCS7 padding, under the key and IV that the server's first call hands out
/// (Marshaler_JSON.Read_Fcall sets them).
/// </summary>
public static class Encrypt
{
    public static string encryptKey;
    public static string encryptIV;

    static Aes Create()
    {
        Aes aes = Aes.Create();
        aes.Key = Encoding.UTF8.GetBytes(encryptKey);
        aes.IV = Encoding.UTF8.GetBytes(encryptIV);
        return aes;
    }

    public static byte[] EncryptByteArray(byte[] _data)
    {
        using (Aes aes = Create())
            return aes.EncryptCbc(_data, aes.IV, PaddingMode.PKCS7);
    }

    public static byte[] DecryptByteArray(byte[] _data)
    {
        using (Aes aes = Create())
            return aes.DecryptCbc(_data, aes.IV, PaddingMode.PKCS7);
    }
}
