using System.Security.Cryptography;

namespace TorsaBex.Classes.Utils
{
	/// <summary>
	/// Makes the decrypting transform for a key string and the IV the text was encrypted with.
	/// </summary>
	public class DecryptTransformer
	{
		private EncryptionAlgorithm algorithmID;
		private byte[] initVec;
		private SymmetricAlgorithm algorithm;

		public DecryptTransformer(EncryptionAlgorithm algID, byte[] iv)
		{
			algorithmID = algID;
			initVec = iv;
		}

		public void SetSecurityKey(string key)
		{
			algorithm = EncryptEngine.CreateAlgorithm(algorithmID, key);
		}

		public ICryptoTransform GetCryptoTransform()
		{
			return algorithm.CreateDecryptor(algorithm.Key, initVec);
		}
	}
}
