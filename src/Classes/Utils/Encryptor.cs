/*
 * Encrypts a string through a CryptoStream built from the EncryptEngine's transform and returns
 * the ciphertext as Base64. After each Encrypt call, the engine's Vector is copied into the iv
 * field.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace TorsaBex.Classes.Utils
{
	public class Encryptor
	{
		private EncryptEngine engine;
		private byte[] iv;

		public Encryptor(EncryptionAlgorithm algID, string key)
		{
			engine = new EncryptEngine(algID, key);
		}

		public EncryptEngine EncryptEngine
		{
			get
			{
				return engine;
			}
			set
			{
				engine = value;
			}
		}

		public string Encrypt(string stringToEncrypt)
		{
			MemoryStream stream1 = new MemoryStream();
			CryptoStream stream2 = new CryptoStream(stream1, engine.GetCryptTransform(), CryptoStreamMode.Write);
			StreamWriter writer = new StreamWriter(stream2);
			// WriteLine appends a line terminator, so the plaintext that gets encrypted always
			// ends with a newline.
			writer.WriteLine(stringToEncrypt);
			writer.Close();
			stream2.Close();
			iv = engine.Vector;
			byte[] data = stream1.ToArray();
			stream1.Close();
			return Convert.ToBase64String(data);
		}
	}
}
