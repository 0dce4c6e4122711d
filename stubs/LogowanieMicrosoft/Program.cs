// Zastępstwo usługi logowania Microsoft (login.microsoftonline.com), której ta maszyna nie widzi.
// Usługa nie jest tu odtwarzana: program działa jak serwer pośredniczący (https_proxy) na 127.0.0.1,
// przyjmuje CONNECT do login.microsoftonline.com:443, mówi TLS z własnym certyfikatem samopodpisanym
// i na żądanie tokenu client_credentials odpowiada nowym, losowym tokenem. Inne żądania dostają 404/400.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace LogowanieMicrosoft
{
	/// <summary>
	/// Zastępstwo usługi logowania Microsoft dla MSAL (AcquireTokenForClient).
	/// </summary>
	internal static class Program
	{
		private const string Host = "login.microsoftonline.com";

		/// <summary>
		/// Nasłuchuje na 127.0.0.1. Argumenty: port i ścieżka certyfikatu bez rozszerzenia
		/// (tworzone są pliki .pfx i .pem, jeśli ich jeszcze nie ma).
		/// </summary>
		private static async Task Main(string[] pArgumenty)
		{
			int port = Int32.Parse(pArgumenty[0]);
			X509Certificate2 certyfikat = WczytajCertyfikat(pArgumenty[1]);
			TcpListener sluchacz = new TcpListener(IPAddress.Loopback, port);
			sluchacz.Start();
			Console.WriteLine("Zastępstwo logowania Microsoft nasłuchuje na 127.0.0.1:" + port);
			while (true)
			{
				TcpClient klient = await sluchacz.AcceptTcpClientAsync();
				_ = ObsluzAsync(klient, certyfikat);
			}
		}

		/// <summary>
		/// Wczytuje certyfikat dla login.microsoftonline.com, a za pierwszym razem go tworzy.
		/// </summary>
		/// <param name="pSciezka">Ścieżka plików certyfikatu bez rozszerzenia.</param>
		/// <returns>Certyfikat z kluczem prywatnym.</returns>
		private static X509Certificate2 WczytajCertyfikat(string pSciezka)
		{
			if (!File.Exists(pSciezka + ".pfx"))
			{
				using (RSA rsa = RSA.Create(2048))
				{
					// Losowe OU daje każdemu certyfikatowi inną nazwę pliku w magazynie Mono (skrót nazwy
					// podmiotu), więc cert-sync zastępuje certyfikat z innej kopii projektu, zamiast go gubić.
					CertificateRequest zadanie = new CertificateRequest("CN=" + Host + ", OU=" + Guid.NewGuid().ToString("N"), rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
					SubjectAlternativeNameBuilder nazwy = new SubjectAlternativeNameBuilder();
					nazwy.AddDnsName(Host);
					zadanie.CertificateExtensions.Add(nazwy.Build());
					zadanie.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
					using (X509Certificate2 nowy = zadanie.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(5)))
					{
						File.WriteAllText(pSciezka + ".pem", nowy.ExportCertificatePem());
						File.WriteAllBytes(pSciezka + ".pfx", nowy.Export(X509ContentType.Pfx));
					}
				}
			}
			return X509CertificateLoader.LoadPkcs12FromFile(pSciezka + ".pfx", null);
		}

		/// <summary>
		/// Obsługuje jedno połączenie: CONNECT, potem TLS i kolejne żądania HTTP w tunelu.
		/// </summary>
		private static async Task ObsluzAsync(TcpClient pKlient, X509Certificate2 pCertyfikat)
		{
			try
			{
				using (pKlient)
				using (NetworkStream strumien = pKlient.GetStream())
				{
					string? connect = CzytajNaglowki(strumien);
					if (connect == null || !connect.StartsWith("CONNECT " + Host + ":443 ", StringComparison.OrdinalIgnoreCase))
					{
						await ZapiszAsync(strumien, "HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
						return;
					}
					await ZapiszAsync(strumien, "HTTP/1.1 200 Connection established\r\n\r\n");
					using (SslStream tls = new SslStream(strumien))
					{
						await tls.AuthenticateAsServerAsync(pCertyfikat);
						string? naglowki;
						while ((naglowki = CzytajNaglowki(tls)) != null)
						{
							await ZapiszAsync(tls, Odpowiedz(naglowki, CzytajTresc(tls, naglowki)));
						}
					}
				}
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// Buduje odpowiedź na żądanie HTTP: token dla poprawnego żądania client_credentials,
		/// w pozostałych przypadkach błąd w JSON, jak robi to usługa.
		/// </summary>
		/// <param name="pNaglowki">Wiersz żądania i nagłówki.</param>
		/// <param name="pTresc">Treść żądania.</param>
		/// <returns>Cała odpowiedź HTTP.</returns>
		private static string Odpowiedz(string pNaglowki, string pTresc)
		{
			string[] wiersz = pNaglowki.Split("\r\n")[0].Split(' ');
			string sciezka = wiersz[1].Split('?')[0];
			string[] segmenty = sciezka.Split('/');
			bool tokenowe = wiersz[0] == "POST" && segmenty.Length == 5 && segmenty[1].Length > 0 && segmenty[2] == "oauth2" && segmenty[3] == "v2.0" && segmenty[4] == "token";
			if (!tokenowe)
			{
				return Json("404 Not Found", "{\"error\":\"not_found\",\"error_description\":\"Nieznany adres: " + sciezka + "\"}");
			}
			NameValueCollection pola = HttpUtility.ParseQueryString(pTresc);
			if (pola["grant_type"] != "client_credentials" || String.IsNullOrEmpty(pola["client_id"]) || String.IsNullOrEmpty(pola["client_secret"]))
			{
				return Json("400 Bad Request", "{\"error\":\"invalid_request\",\"error_description\":\"Oczekiwano grant_type=client_credentials, client_id i client_secret.\"}");
			}
			string token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
			return Json("200 OK", "{\"token_type\":\"Bearer\",\"expires_in\":3599,\"ext_expires_in\":3599,\"access_token\":\"" + token + "\"}");
		}

		/// <summary>
		/// Składa odpowiedź HTTP z treścią JSON.
		/// </summary>
		private static string Json(string pStatus, string pJson)
		{
			return "HTTP/1.1 " + pStatus + "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: " + Encoding.UTF8.GetByteCount(pJson) + "\r\n\r\n" + pJson;
		}

		/// <summary>
		/// Czyta wiersz żądania i nagłówki do pustego wiersza; null, gdy połączenie się skończyło.
		/// </summary>
		private static string? CzytajNaglowki(Stream pStrumien)
		{
			StringBuilder tekst = new StringBuilder();
			int bajt;
			while ((bajt = pStrumien.ReadByte()) >= 0)
			{
				tekst.Append((char)bajt);
				if (tekst.Length >= 4 && tekst.ToString(tekst.Length - 4, 4) == "\r\n\r\n")
				{
					return tekst.ToString();
				}
			}
			return null;
		}

		/// <summary>
		/// Czyta treść żądania o długości z nagłówka Content-Length.
		/// </summary>
		private static string CzytajTresc(Stream pStrumien, string pNaglowki)
		{
			int dlugosc = 0;
			foreach (string naglowek in pNaglowki.Split("\r\n"))
			{
				if (naglowek.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
				{
					dlugosc = Int32.Parse(naglowek.Substring(15).Trim());
				}
			}
			byte[] tresc = new byte[dlugosc];
			pStrumien.ReadExactly(tresc, 0, dlugosc);
			return Encoding.UTF8.GetString(tresc);
		}

		/// <summary>
		/// Wysyła tekst w UTF-8.
		/// </summary>
		private static async Task ZapiszAsync(Stream pStrumien, string pTekst)
		{
			byte[] bajty = Encoding.UTF8.GetBytes(pTekst);
			await pStrumien.WriteAsync(bajty, 0, bajty.Length);
			await pStrumien.FlushAsync();
		}
	}
}
