using System;

namespace almeRix.Util
{
	/// <summary>
	/// The reversible, ASCII-safe form in which the activation info is kept (EncDec, base 64).
	/// </summary>
	internal class StringTransformer : IDisposable
	{
		internal string Encrypt(string text)
		{
			return EncDec.Encrypt(text, "ENCRYPTION_KEY_PLACEHOLDER");
		}

		internal string Decrypt(string text)
		{
			return EncDec.Decrypt(text, "ENCRYPTION_KEY_PLACEHOLDER");
		}

		public void Dispose()
		{
		}
	}
}
