using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace GlobalSharedDataLib.Net.Encryption
{
  /// <summary>
  /// Wire encryption and compression. Each key index has its own AES-GCM key, so data encrypted
  /// under one index does not decrypt under another. Layout: 12-byte nonce, 16-byte tag, cipher text.
  /// </summary>
  public class Chart
  {
    public static Chart Instance { get; } = new Chart();

    private const int NonceLength = 12;
    private const int TagLength = 16;

    private static byte[] Key(int key)
    {
      return SHA256.HashData(Encoding.UTF8.GetBytes("EasyConfConnect wire key " + key));
    }

    public byte[] Encrypt(byte[] data, int key)
    {
      byte[] ret = new byte[NonceLength + TagLength + data.Length];
      Span<byte> nonce = ret.AsSpan(0, NonceLength);
      RandomNumberGenerator.Fill(nonce);
      using (AesGcm aes = new AesGcm(Key(key), TagLength))
      {
        aes.Encrypt(nonce, data, ret.AsSpan(NonceLength + TagLength), ret.AsSpan(NonceLength, TagLength));
      }
      return ret;
    }

    /// <summary>
    /// Decrypts the first length bytes of data (-1: all of it) under the given key index; data
    /// that was not encrypted under that index throws a CryptographicException.
    /// </summary>
    public byte[] DeCrypt(byte[] data, int key, int length)
    {
      if (length < 0)
        length = data.Length;
      byte[] ret = new byte[length - NonceLength - TagLength];
      using (AesGcm aes = new AesGcm(Key(key), TagLength))
      {
        aes.Decrypt(data.AsSpan(0, NonceLength), data.AsSpan(NonceLength + TagLength, ret.Length), data.AsSpan(NonceLength, TagLength), ret);
      }
      return ret;
    }

    public byte[] EncryptCompress(byte[] data, int key)
    {
      using (MemoryStream compressed = new MemoryStream())
      {
        using (DeflateStream deflate = new DeflateStream(compressed, CompressionLevel.Fastest))
        {
          deflate.Write(data, 0, data.Length);
        }
        return Encrypt(compressed.ToArray(), key);
      }
    }

    public byte[] DeCryptDecrompress(byte[] data, int key)
    {
      using (MemoryStream compressed = new MemoryStream(DeCrypt(data, key, -1)))
      using (DeflateStream deflate = new DeflateStream(compressed, CompressionMode.Decompress))
      using (MemoryStream plain = new MemoryStream())
      {
        deflate.CopyTo(plain);
        return plain.ToArray();
      }
    }
  }
}
