/*
 * Checks cCryptoXP's encryption against a password written through cLocalXP. The test decrypts the
 * NewText.cry output with a separately built decryptor and expects the plaintext back.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace RenleVex.Tests
{
	public class CryptoTests
	{
		[Fact]
		public void Encrypt_TakesThePasswordFromTheSettingsAndAFreshIvEachTime()
		{
			string folder = TestDatabase.Make();
			File.WriteAllText(Path.Combine(folder, "testfile.txt"), "Dear diary");
			cLocalXP settings = new cLocalXP();
			// An empty password must make the setter throw.
			settings.WriteRegistryInfo(frmMain.CS_APP_NAME, "CryptPassword", "");
			Assert.ThrowsAny<Exception>(() => new cCryptoXP().prpEncrypt = "");

			settings.WriteRegistryInfo(frmMain.CS_APP_NAME, "CryptPassword", "Secret12");
			new cCryptoXP().prpEncrypt = "";
			byte[] first = File.ReadAllBytes("NewText.cry");
			new cCryptoXP().prpEncrypt = "";
			// Two runs on the same input must differ, since each draws a new IV.
			Assert.NotEqual(first, File.ReadAllBytes("NewText.cry"));

			// The file starts with its IV; the key is the password's bytes.
			using (ICryptoTransform decryptor = new RijndaelManaged().CreateDecryptor(Encoding.Unicode.GetBytes("Secret12"), first.Take(16).ToArray()))
				Assert.Equal("Dear diary", Encoding.ASCII.GetString(decryptor.TransformFinalBlock(first, 16, first.Length - 16)));
		}
	}
}
