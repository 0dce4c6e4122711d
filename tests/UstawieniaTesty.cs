/*
 * Tests the settings file through the static Ustawienia.Plik, which the base class points at a
 * fresh temporary path. They check that a save and load round trip restores every field while the
 * client secret and SMTP password do not appear in the file text. They also check that an older
 * XOR-encoded secret and a JSON null document are read, and that a missing file or bad Base64
 * comes out as InvalidOperationException wrapping the original error.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TestWysylkiOFFICE365.Tests
{
	/// <summary>
	/// Plik ustawień (zadanie 4) i reguły, na których się opiera.
	/// </summary>
	public class UstawieniaTesty : PlikUstawienTymczasowy
	{
		[Fact]
		public void ZapisIOdczytPrzywracajaWartosciISzyfrujaSekrety()
		{
			Ustawienia ustawienia = new Ustawienia { ClientId = "id-klienta", TenantId = "dzierzawa", Scopes = "zakres", SenderEmail = "nadawca@test.example", SmtpServer = "smtp.test.example", SmtpPort = 2525, SmtpUzytkownik = "uzytkownik", SmtpUzywajLoginu = true, ClientSecret = "sekret-klienta", SmtpHaslo = "haslo-smtp" };

			ustawienia.SerializujDoPliku();
			Ustawienia odczytane = Ustawienia.DeserializujZPliku();

			string tekst = File.ReadAllText(_plik);
			Assert.DoesNotContain("sekret-klienta", tekst);
			Assert.DoesNotContain("haslo-smtp", tekst);
			Assert.Equal(("id-klienta", "dzierzawa", "zakres", "nadawca@test.example", "smtp.test.example", 2525, "uzytkownik", true), (odczytane.ClientId, odczytane.TenantId, odczytane.Scopes, odczytane.SenderEmail, odczytane.SmtpServer, odczytane.SmtpPort, odczytane.SmtpUzytkownik, odczytane.SmtpUzywajLoginu));
			Assert.Equal("sekret-klienta", odczytane.ClientSecret);
			Assert.Equal("haslo-smtp", odczytane.SmtpHaslo);
		}

		[Fact]
		public void StarszyFormatXorINullSaOdczytywane()
		{
			// Rebuilds the older format: the UTF-8 bytes are XORed with the SHA-256 of a key built
			// from machine and user name, wrapping every 32 bytes. The text is longer than 32
			// bytes, so the wrap is exercised.
			string klucz = "TestWysylki_" + Environment.MachineName + "_" + Environment.UserName + "_Key2024";
			byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(klucz));
			byte[] bajty = Encoding.UTF8.GetBytes("stary sekret zapisany dawno temu, dłuższy niż klucz");
			for (int i = 0; i < bajty.Length; i++)
			{
				bajty[i] ^= hash[i % hash.Length];
			}
			File.WriteAllText(_plik, "{\"ClientSecretEncrypted\":\"" + Convert.ToBase64String(bajty) + "\"}");

			Assert.Equal("stary sekret zapisany dawno temu, dłuższy niż klucz", Ustawienia.DeserializujZPliku().ClientSecret);

			// A document that is just null gives default settings rather than an error, as the
			// default server shows.
			File.WriteAllText(_plik, "null");
			Assert.Equal("smtp.office365.com", Ustawienia.DeserializujZPliku().SmtpServer);
		}

		[Fact]
		public void BledyOdczytuSaOpakowaneWInvalidOperationException()
		{
			// Nothing has written the new temporary path yet, so the read meets a missing file and
			// wraps the FileNotFoundException.
			InvalidOperationException brak = Assert.Throws<InvalidOperationException>(() => Ustawienia.DeserializujZPliku());
			Assert.IsType<FileNotFoundException>(brak.InnerException);

			File.WriteAllText(_plik, "{\"SmtpHasloEncrypted\":\"to nie jest Base64!\"}");
			InvalidOperationException zlyBase64 = Assert.Throws<InvalidOperationException>(() => Ustawienia.DeserializujZPliku());
			Assert.IsType<FormatException>(zlyBase64.InnerException);
		}
	}
}
