// Zastępstwo komercyjnej biblioteki MailBee (SMTP), której żaden rejestr pakietów tu nie udostępnia.
// Zawiera tylko składowe wywoływane przez Ustawienia i OknoGlowne. Klucza licencyjnego nie da się tu
// sprawdzić, więc Smtp.SendAsync zawsze go odrzuca i żadna wiadomość nie jest wysyłana.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace MailBee
{
	/// <summary>
	/// Metody uwierzytelniania na serwerze SMTP.
	/// </summary>
	public enum AuthenticationMethods
	{
		/// <summary>
		/// SASL XOAUTH2 (token OAuth 2.0).
		/// </summary>
		SaslOAuth2
	}

	/// <summary>
	/// Pomocnik OAuth 2.0.
	/// </summary>
	public static class OAuth2
	{
		/// <summary>
		/// Buduje klucz XOAUTH2 (odpowiedź początkową SASL): Base64 z "user=adres^Aauth=Bearer token^A^A".
		/// </summary>
		/// <param name="pAdres">Adres e-mail skrzynki.</param>
		/// <param name="pTokenDostepu">Token dostępu OAuth 2.0.</param>
		/// <returns>Klucz XOAUTH2 zakodowany w Base64.</returns>
		public static string GetXOAuthKeyStatic(string pAdres, string pTokenDostepu)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes("user=" + pAdres + "\u0001auth=Bearer " + pTokenDostepu + "\u0001\u0001"));
		}
	}
}

namespace MailBee.Security
{
	/// <summary>
	/// Tryb rozpoczęcia szyfrowanego połączenia.
	/// </summary>
	public enum SslStartupMode
	{
		/// <summary>
		/// STARTTLS, jeśli serwer go obsługuje.
		/// </summary>
		UseStartTlsIfSupported
	}
}

namespace MailBee.SmtpMail
{
	/// <summary>
	/// Adres e-mail lub lista adresów zapisana jako tekst.
	/// </summary>
	public sealed class AdresEmail
	{
		/// <summary>
		/// Adres (lub adresy) w postaci tekstu.
		/// </summary>
		public string AsString { get; set; } = String.Empty;
	}

	/// <summary>
	/// Parametry serwera SMTP.
	/// </summary>
	public sealed class SmtpServer
	{
		/// <summary>
		/// Tworzy opis serwera SMTP.
		/// </summary>
		/// <param name="pNazwa">Nazwa hosta serwera.</param>
		/// <param name="pPort">Port serwera.</param>
		/// <param name="pOpcje">Dodatkowe opcje (nieużywane przez zastępstwo).</param>
		public SmtpServer(string pNazwa, int pPort, int pOpcje)
		{
			Name = pNazwa;
			Port = pPort;
		}

		/// <summary>
		/// Nazwa hosta serwera.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Port serwera.
		/// </summary>
		public int Port { get; set; }

		/// <summary>
		/// Tryb szyfrowania połączenia.
		/// </summary>
		public MailBee.Security.SslStartupMode SslMode { get; set; }

		/// <summary>
		/// Nazwa konta na serwerze.
		/// </summary>
		public string? AccountName { get; set; }

		/// <summary>
		/// Hasło albo klucz XOAUTH2.
		/// </summary>
		public string Password { get; set; } = String.Empty;

		/// <summary>
		/// Metody uwierzytelniania.
		/// </summary>
		public AuthenticationMethods AuthMethods { get; set; }
	}

	/// <summary>
	/// Klient SMTP.
	/// </summary>
	public sealed class Smtp
	{
		/// <summary>
		/// Klucz licencyjny MailBee.
		/// </summary>
		public static string LicenseKey { get; set; } = String.Empty;

		/// <summary>
		/// Serwery SMTP, przez które wysyłana jest wiadomość.
		/// </summary>
		public List<SmtpServer> SmtpServers { get; } = new List<SmtpServer>();

		/// <summary>
		/// Nadawca.
		/// </summary>
		public AdresEmail From { get; } = new AdresEmail();

		/// <summary>
		/// Odbiorcy.
		/// </summary>
		public AdresEmail To { get; } = new AdresEmail();

		/// <summary>
		/// Temat wiadomości.
		/// </summary>
		public string Subject { get; set; } = String.Empty;

		/// <summary>
		/// Treść wiadomości (zwykły tekst).
		/// </summary>
		public string BodyPlainText { get; set; } = String.Empty;

		/// <summary>
		/// Wysyła wiadomość. Zastępstwo nie potrafi sprawdzić klucza licencyjnego MailBee, więc
		/// zawsze go odrzuca i niczego nie wysyła.
		/// </summary>
		/// <returns>Zadanie zakończone błędem odrzucenia licencji.</returns>
		public Task SendAsync()
		{
			return Task.FromException(new InvalidOperationException("Klucz licencyjny MailBee został odrzucony; wiadomość nie została wysłana."));
		}
	}
}
