/*
 * Keeps a pause flag and a lifetime total score, storing the total in Unity PlayerPrefs as an
 * encrypted Base64 string rather than a plain int. AddTotalScore reads the value through the
 * TotalScore getter, adds to it and writes it back through the private setter, so every read
 * decrypts and every write encrypts. Encrypt and Decrypt derive the same 32-byte key from
 * PasswordHash and SaltKey with Rfc2898DeriveBytes and use VIKey's ASCII bytes as the CBC IV, so
 * all three must stay unchanged for saved scores to stay readable.
 */
using System;
using UnityEngine;
using fenlaro.ayo.events;
using robotlegs.bender.bundles.mvcs;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace fenlaro.ayo.model
{
	public class AyoModel
	{
		private const string PREFS_KEY = "TotalScore";

		public AyoModel ()
		{
		}

		private static readonly string PasswordHash = "PASSWORD_PLACEHOLDER";
		private static readonly string SaltKey = "SALT_KEY";
		private static readonly string VIKey = "IV_PLACEHOLDER16";

		public bool Paused {
			get;
			set;
		}

		/// <summary>
		/// Zero returns early, so nothing is read or written. A sum of zero or less is not stored:
		/// with 3 saved, adding -5 gives -2 and the saved value stays 3; with 12 saved, adding 5
		/// stores 17.
		/// </summary>
		public void AddTotalScore (int score)
		{
			if (score == 0) {
				return;
			}
			TotalScore += score;
		}

		public int TotalScore {
			// With no saved key the total is 0; otherwise the stored text is decrypted and passed
			// to int.Parse, which throws if it doesn't decrypt to digits.
			get {
				if (PlayerPrefs.HasKey (PREFS_KEY)) {
					return int.Parse (Decrypt (PlayerPrefs.GetString (PREFS_KEY)));
				}
				return 0;
			}
			private set {
				if (value > 0) {
					PlayerPrefs.SetString (PREFS_KEY, Encrypt (value.ToString ()));
				}
			}
		}

		/// <summary>
		/// Zero padding fills the UTF-8 digits out to a whole cipher block, and the result is
		/// Base64 so it fits in a PlayerPrefs string.
		/// </summary>
		private static string Encrypt (string plainText)
		{
			var plainTextBytes = Encoding.UTF8.GetBytes (plainText);
			var keyBytes = new Rfc2898DeriveBytes (PasswordHash, Encoding.ASCII.GetBytes (SaltKey)).GetBytes (256 / 8);
			RijndaelManaged symmetricKey = new RijndaelManaged () { Mode = CipherMode.CBC, Padding = PaddingMode.Zeros };

			ICryptoTransform encryptor = symmetricKey.CreateEncryptor (keyBytes, Encoding.ASCII.GetBytes (VIKey));
			byte[] cipherTextBytes;

			using (var memoryStream = new MemoryStream()) {
				using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write)) {
					cryptoStream.Write (plainTextBytes, 0, plainTextBytes.Length);
					cryptoStream.FlushFinalBlock ();
					cipherTextBytes = memoryStream.ToArray ();
					cryptoStream.Close ();
				}
				memoryStream.Close ();
			}
			return Convert.ToBase64String (cipherTextBytes);	
		}

		/// <summary>
		/// Decrypts without removing padding, then trims trailing NUL characters, which undoes the
		/// zero padding Encrypt adds; the output buffer is as long as the ciphertext, which is
		/// never shorter than the plaintext.
		/// </summary>
		private static string Decrypt (string encryptedText)
		{
			var cipherTextBytes = Convert.FromBase64String (encryptedText);
			var keyBytes = new Rfc2898DeriveBytes (PasswordHash, Encoding.ASCII.GetBytes (SaltKey)).GetBytes (256 / 8);
			RijndaelManaged symmetricKey = new RijndaelManaged () { Mode = CipherMode.CBC, Padding = PaddingMode.None };

			var decryptor = symmetricKey.CreateDecryptor (keyBytes, Encoding.ASCII.GetBytes (VIKey));
			var memoryStream = new MemoryStream (cipherTextBytes);
			var cryptoStream = new CryptoStream (memoryStream, decryptor, CryptoStreamMode.Read);
			var plainTextBytes = new byte[cipherTextBytes.Length];

			var decryptedByteCount = cryptoStream.Read (plainTextBytes, 0, plainTextBytes.Length);
			memoryStream.Close ();
			cryptoStream.Close ();
			return Encoding.UTF8.GetString (plainTextBytes, 0, decryptedByteCount).TrimEnd ("\0".ToCharArray ());
		}
	}
}
