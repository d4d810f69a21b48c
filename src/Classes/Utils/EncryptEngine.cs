using System;
using System.Security.Cryptography;
using System.Text;

namespace TorsaBex.Classes.Utils
{
	/// <summary>
	/// Makes the encrypting transform for a key string. Vector is the IV it encrypts with, the
	/// same "INIT_VEC" that FileManager hands the Decryptor, repeated to the block size.
	/// </summary>
	public class EncryptEngine
	{
		private const string InitVector = "INIT_VEC";
		private SymmetricAlgorithm algorithm;

		public EncryptEngine(EncryptionAlgorithm algID, string key)
		{
			algorithm = CreateAlgorithm(algID, key);
			Vector = new byte[algorithm.BlockSize / 8];
			byte[] init = Encoding.ASCII.GetBytes(InitVector);
			for (int i = 0; i < Vector.Length; i++)
				Vector[i] = init[i % init.Length];
		}

		public byte[] Vector { get; set; }

		public ICryptoTransform GetCryptTransform()
		{
			return algorithm.CreateEncryptor(algorithm.Key, Vector);
		}

		/// <summary>
		/// The algorithm keyed with the ASCII bytes of the key, repeated or cut to the algorithm's
		/// largest key size when their length is not one it takes.
		/// </summary>
		internal static SymmetricAlgorithm CreateAlgorithm(EncryptionAlgorithm algID, string key)
		{
			SymmetricAlgorithm algorithm;
			switch (algID)
			{
				case EncryptionAlgorithm.DES:
					algorithm = DES.Create();
					break;
				case EncryptionAlgorithm.Rc2:
					algorithm = RC2.Create();
					break;
				case EncryptionAlgorithm.Rijndael:
					algorithm = Rijndael.Create();
					break;
				case EncryptionAlgorithm.TripleDes:
					algorithm = TripleDES.Create();
					break;
				default:
					throw new CryptographicException("Algorithm ID '" + algID + "' not supported.");
			}
			algorithm.Mode = CipherMode.CBC;
			byte[] keyBytes = Encoding.ASCII.GetBytes(key);
			if (!algorithm.ValidKeySize(keyBytes.Length * 8))
			{
				byte[] fitted = new byte[algorithm.LegalKeySizes[0].MaxSize / 8];
				for (int i = 0; i < fitted.Length; i++)
					fitted[i] = keyBytes[i % keyBytes.Length];
				keyBytes = fitted;
			}
			algorithm.Key = keyBytes;
			return algorithm;
		}
	}
}
