/*
 * Each encrypted line carries its own IV, so DecryptString needs only the same key string: it
 * hashes that key again and splits the IV back off the front.
 */
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 存档加密：AES（CBC，PKCS7），密钥为 key 的 SHA-256，每次随机 IV，输出 Base64(IV + 密文)，
/// 不含换行，所以 LoadTextInMobile 可以一条一行地存取。
/// </summary>
public static class CryptoAsset {

	/// <summary>
	/// 加密一条文本（UTF-8，可为空串），返回一行 Base64。
	/// </summary>
	public static string EncryptString(string key, string text)
	{
		using (Aes aes = Aes.Create())
		{
			// A key string of any length becomes a 32-byte AES-256 key.
			aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
			aes.GenerateIV();
			byte[] iv = aes.IV;
			// Padding rounds up to whole 16-byte blocks: 5 bytes of text give 16 bytes of
			// ciphertext, and 16 bytes give 32.
			byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), iv);
			byte[] data = new byte[iv.Length + cipher.Length];
			Buffer.BlockCopy(iv, 0, data, 0, iv.Length);
			Buffer.BlockCopy(cipher, 0, data, iv.Length, cipher.Length);
			return Convert.ToBase64String(data);
		}
	}

	/// <summary>
	/// 解密 EncryptString 的结果。不是 Base64、太短或密钥不对的行会抛出异常
	/// （FormatException / ArgumentException / CryptographicException），不做额外检查。
	/// </summary>
	public static string DecryptString(string key, string text)
	{
		byte[] data = Convert.FromBase64String(text);
		using (Aes aes = Aes.Create())
		{
			aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
			// AES blocks are 128 bits, so the first 16 bytes are the IV that EncryptString wrote
			// first.
			int ivLength = aes.BlockSize / 8;
			byte[] plain = aes.DecryptCbc(new ReadOnlySpan<byte>(data, ivLength, data.Length - ivLength),
				new ReadOnlySpan<byte>(data, 0, ivLength));
			return Encoding.UTF8.GetString(plain);
		}
	}
}
