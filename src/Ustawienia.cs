using MailBee;
using MailBee.Security;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TestWysylkiOFFICE365
{
	/// <summary>
	/// Klasa odpowiedzialna za przechowywanie i zarządzanie ustawieniami konfiguracyjnymi
	/// używanymi w procesach uwierzytelnienia OAuth i wysyłania wiadomości e-mail SMTP.
	/// Ustawienia są serializowane do pliku JSON i przechowywane w katalogu ApplicationData.
	/// </summary>
	/// <remarks>
	/// Klasa zawiera właściwości do konfiguracji:
	/// - Ustawień OAuth (AuthenticationMethods, ClientId, Scopes, TenantId, ClientSecret)
	/// - Ustawień nadawcy e-mail (SenderEmail)
	/// - Ustawień SMTP (SmtpServer, SmtpPort, SmtpUzytkownik, SmtpHaslo)
	/// 
	/// Klasa wykorzystuje bibliotekę System.Text.Json do serializacji.
	/// Plik ustawień jest przechowywany w: Environment.SpecialFolder.ApplicationData
	/// </remarks>
	public sealed class Ustawienia
	{
		/// <summary>
		/// Ścieżka do pliku, w którym przechowywane są ustawienia.
		/// Domyślnie wskazuje na plik JSON w katalogu użytkownika.
		/// </summary>
		public static string Plik = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TestWysylkiOFFICE365.json");

		/// <summary>
		/// Konstruktor klasy Ustawienia.
		/// Wywołuje metodę UstawDomyslne() w celu zainicjalizowania wartości domyślnych.
		/// </summary>
		public Ustawienia()
		{
			// UstawDomyslne overwrites the property initializers, so these values are what a new
			// instance and a deserialized one start from.
			this.UstawDomyslne();
		}

		/// <summary>
		/// Zwraca ustawione metody uwierzytelniania.
		/// Domyślnie wykorzystuje OAuth2.
		/// </summary>
		public AuthenticationMethods AuthenticationMethods { get; set; } = AuthenticationMethods.SaslOAuth2;

		/// <summary>
		/// Identyfikator klienta OAuth (Client ID), używany przy logowaniu.
		/// </summary>
		public string ClientId { get; set; } = String.Empty;

		/// <summary>
		/// Zaszyfrowany sekret klienta OAuth (ClientSecret).
		/// </summary>
		public string ClientSecretEncrypted { get; set; } = String.Empty;

		/// <summary>
		/// Zakresy (scopes) żądane przy uwierzytelnieniu OAuth2.
		/// </summary>
		public string Scopes { get; set; } = String.Empty;

		/// <summary>
		/// Adres e-mail, z którego wysyłane są wiadomości.
		/// </summary>
		public string SenderEmail { get; set; } = String.Empty;

		/// <summary>
		/// Zaszyfrowane hasło dla serwera SMTP.
		/// </summary>
		public string SmtpHasloEncrypted { get; set; } = String.Empty;

		/// <summary>
		/// Wskazuje, czy serwer SMTP używa logowania loginem/hasłem.
		/// </summary>
		public bool SmtpUzywajLoginu { get; set; } = false;

		/// <summary>
		/// Port serwera SMTP — domyślnie 587 (TLS).
		/// </summary>
		public int SmtpPort { get; set; } = 587;

		/// <summary>
		/// Adres serwera pocztowego SMTP (np. smtp.office365.com).
		/// </summary>
		public string SmtpServer { get; set; } = String.Empty;

		/// <summary>
		/// Nazwa użytkownika na serwerze SMTP — używana przy logowaniu login/hasło.
		/// </summary>
		public string SmtpUzytkownik { get; set; } = String.Empty;

		/// <summary>
		/// Tryb rozpoczęcia szyfrowanego połączenia z serwerem poczty (STARTTLS).
		/// </summary>
		public SslStartupMode SslStartupMode { get; set; } = SslStartupMode.UseStartTlsIfSupported;

		/// <summary>
		/// Identyfikator dzierżawy (Tenant) OAuth.
		/// </summary>
		public string TenantId { get; set; } = String.Empty;

		/// <summary>
		/// Konfiguruje klasę do ustawień domyślnych OAuth2.
		/// Wartości zgodne z dokumentami Office 365 OAuth2 i MailBee SMTP.
		/// </summary>
		/// <returns>Ustawienia domyślne (OAuth2).</returns>
		public Ustawienia UstawDomyslne()
		{
			AuthenticationMethods = AuthenticationMethods.SaslOAuth2;
			ClientId = "00000000-0000-0000-0000-000000000000";
			Scopes = "https://outlook.office365.com/.default";
			SenderEmail = "jan.nowak@firma.example";
			SmtpPort = 587;
			SmtpServer = "smtp.office365.com";
			SmtpUzytkownik = "jan.nowak@firma.example";
			SmtpUzywajLoginu = false;
			SslStartupMode = SslStartupMode.UseStartTlsIfSupported;
			TenantId = "00000000-0000-0000-0000-000000000000";
			return this;
		}

		/// <summary>
		/// Serializuje obecne ustawienia do pliku JSON.
		/// Hasła są serializowane jedynie w zaszyfrowanej formie.
		/// Plik jest zapisywany w formacie UTF-8 z wcięciami (czytelny).
		/// </summary>
		/// <param name="pPlik">Ścieżka do pliku. Jeśli null, używa Plik.</param>
		/// <exception cref="InvalidOperationException">Jeśli operacja się nie powiedzie.</exception>
		public void SerializujDoPliku(string? pPlik = null)
		{
			try
			{
				string plik = pPlik ?? Plik;

				// Szyfrowanie haseł przed serializacją.
				if (!String.IsNullOrEmpty(_clientSecret))
				{
					this.ClientSecretEncrypted = ZaszyfrujTekst(_clientSecret);
				}

				// The same rule applies: an empty SMTP password leaves SmtpHasloEncrypted as
				// loaded.
				if (!String.IsNullOrEmpty(_smtpHaslo))
				{
					this.SmtpHasloEncrypted = ZaszyfrujTekst(_smtpHaslo);
				}

				// ClientSecret and SmtpHaslo carry [JsonIgnore], and their private backing fields
				// are not serialized by default. Only the *Encrypted properties reach the file, so
				// they must be refreshed above first.
				string jsonString = JsonSerializer.Serialize(this, new JsonSerializerOptions { WriteIndented = true });

				// Upewnij się, że katalog istnieje.
				string? katalog = Path.GetDirectoryName(plik);
				// GetDirectoryName returns an empty string for a bare file name. In that case the
				// file goes to the current directory and nothing is created.
				if (!String.IsNullOrEmpty(katalog) && !Directory.Exists(katalog))
				{
					Directory.CreateDirectory(katalog);
				}

				// File.WriteAllText with Encoding.UTF8 writes a byte order mark. ReadAllText with
				// UTF-8 skips it on load.
				File.WriteAllText(plik, jsonString, Encoding.UTF8);
			}
			catch (Exception ex)
			{
				// Every failure, including encryption and I/O errors, surfaces as
				// InvalidOperationException, and the original exception is kept as InnerException.
				throw new InvalidOperationException("Błąd podczas zapisywania ustawień: " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Odczytuje ustawienia z pliku JSON i odszyfrowuje hasła.
		/// </summary>
		/// <param name="pPlik">Ścieżka do pliku. Jeśli null, używa Plik.</param>
		/// <returns>Obiekt Ustawienia z załadowanymi wartościami.</returns>
		/// <exception cref="InvalidOperationException">Jeśli operacja się nie powiedzie.</exception>
		public static Ustawienia DeserializujZPliku(string? pPlik = null)
		{
			try
			{
				string plik = pPlik ?? Plik;

				if (!File.Exists(plik))
				{
					// This throw is inside the try, so callers receive InvalidOperationException
					// with the FileNotFoundException as InnerException.
					throw new FileNotFoundException("Plik nie został znaleziony: " + plik);
				}

				string jsonString = File.ReadAllText(plik, Encoding.UTF8);
				// The default options match property names case-sensitively. The parameterless
				// constructor runs UstawDomyslne first, so any property absent from the JSON keeps
				// its default value.
				Ustawienia? ustawienia = JsonSerializer.Deserialize<Ustawienia>(jsonString);

				// The JSON literal null deserializes to null. It yields a fresh object with
				// defaults instead of an error.
				if (ustawienia == null)
				{
					return new Ustawienia();
				}

				// Odszyfrowanie haseł po deserializacji.
				if (!String.IsNullOrEmpty(ustawienia.ClientSecretEncrypted))
				{
					// Decryption happens after deserialization because the plaintext fields are
					// never present in the JSON.
					ustawienia._clientSecret = OdszyfrujTekst(ustawienia.ClientSecretEncrypted);
				}

				if (!String.IsNullOrEmpty(ustawienia.SmtpHasloEncrypted))
				{
					ustawienia._smtpHaslo = OdszyfrujTekst(ustawienia.SmtpHasloEncrypted);
				}

				return ustawienia;
			}
			catch (Exception ex)
			{
				throw new InvalidOperationException("Błąd podczas wczytywania ustawień: " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Szyfruje tekst jawny za pomocą Windows DPAPI (ProtectedData) w zakresie bieżącego użytkownika.
		/// </summary>
		/// <param name="pTekstJawny">Tekst do zaszyfrowania.</param>
		/// <returns>Base64-encoded zaszyfrowany tekst.</returns>
		private static string ZaszyfrujTekst(string pTekstJawny)
		{
			// An empty input returns an empty string rather than a protected blob. OdszyfrujTekst
			// maps an empty string back to empty the same way.
			if (String.IsNullOrEmpty(pTekstJawny))
			{
				return String.Empty;
			}

			byte[] tekstBajty = Encoding.UTF8.GetBytes(pTekstJawny);
			byte[] wynikBajty = ProtectedData.Protect(tekstBajty, null, DataProtectionScope.CurrentUser);

			return Convert.ToBase64String(wynikBajty);
		}

		/// <summary>
		/// Odszyfrowuje tekst zaszyfrowany za pomocą ZaszyfrujTekst.
		/// Wartości zapisane we wcześniejszym formacie (XOR z kluczem maszyny) są nadal odczytywane.
		/// </summary>
		/// <param name="pTekstZaszyfrowany">Base64-encoded zaszyfrowany tekst.</param>
		/// <returns>Odszyfrowany tekst.</returns>
		private static string OdszyfrujTekst(string pTekstZaszyfrowany)
		{
			if (String.IsNullOrEmpty(pTekstZaszyfrowany))
			{
				return String.Empty;
			}

			// Malformed Base64 throws FormatException here, before either decryption path.
			// DeserializujZPliku wraps it in InvalidOperationException.
			byte[] tekstBajty = Convert.FromBase64String(pTekstZaszyfrowany);

			try
			{
				// CurrentUser scope means only the same Windows user can unprotect. Any other user
				// gets a CryptographicException and falls through to the older format below.
				byte[] odszyfrowane = ProtectedData.Unprotect(tekstBajty, null, DataProtectionScope.CurrentUser);
				return Encoding.UTF8.GetString(odszyfrowane);
			}
			catch (CryptographicException)
			{
				// Wartość w starszym formacie.
			}

			// Reached only when DPAPI rejected the bytes. The key is a SHA-256 hash, so it is
			// always 32 bytes and repeats: byte 40 of the data is XORed with key byte 40 % 32 = 8.
			// A value in this format decodes correctly only under the same machine name and user
			// name it was written with. Under any other, this loop still returns text, just the
			// wrong text, and throws nothing.
			byte[] klucz = PobierzKluczMaszyny();
			byte[] wynikBajty = new byte[tekstBajty.Length];

			for (int i = 0; i < tekstBajty.Length; i++)
			{
				wynikBajty[i] = (byte)(tekstBajty[i] ^ klucz[i % klucz.Length]);
			}

			return Encoding.UTF8.GetString(wynikBajty);
		}

		/// <summary>
		/// Generuje klucz na podstawie nazwy maszyny i użytkownika, używany do odczytu wartości w starszym formacie.
		/// </summary>
		/// <returns>Klucz szyfrowania w formacie byte[].</returns>
		private static byte[] PobierzKluczMaszyny()
		{
			// Kombinacja nazwy maszyny, nazwy użytkownika i stałego sufiksu.
			string klucz = "TestWysylki_" + Environment.MachineName + "_" + Environment.UserName + "_Key2024";
			// ComputeHash over the same text always gives the same 32 bytes, so the key can be
			// rebuilt at every read without being stored.
			using (SHA256 sha256 = SHA256.Create())
			{
				return sha256.ComputeHash(Encoding.UTF8.GetBytes(klucz));
			}
		}

		/// <summary>
		/// Hasło / sekret klienta OAuth.
		/// Nie serializowany w jawnej formie; tylko w zaszyfrowanej.
		/// </summary>
		[JsonIgnore]
		public string ClientSecret
		{
			get => _clientSecret;
			set => _clientSecret = value;
		}

		/// <summary>
		/// Hasło SMTP.
		/// Nie serializowany w jawnej formie; tylko w zaszyfrowanej.
		/// </summary>
		[JsonIgnore]
		public string SmtpHaslo
		{
			get => _smtpHaslo;
			set => _smtpHaslo = value;
		}

		private string _clientSecret = String.Empty;
		private string _smtpHaslo = String.Empty;
	}
}
