/*
 * Tests of the main window that write settings to the temporary file from PlikUstawienTymczasowy,
 * build an OknoGlowne, and read its controls by name. They check that saved settings fill the form
 * at start and that the defaults button resets server, port and the login checkbox. They also
 * check that TestAsync saves the file without the plain client secret and logs the settings. The
 * log must show the send error from SendAsync, which always rejects the licence, or, with default
 * settings, the error message instead of the start marker. In every case the Test button must end
 * up enabled.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace TestWysylkiOFFICE365.Tests
{
	/// <summary>
	/// Okno główne: start (zadanie 1), parametry domyślne (zadanie 2) i przycisk "Test" (zadanie 3).
	/// </summary>
	public class OknoGlowneTesty : PlikUstawienTymczasowy
	{
		/// <summary>
		/// Searches all nested controls by Name and takes the first match, so a missing name throws
		/// on the empty array and fails the test instead of returning null.
		/// </summary>
		private static T Kontrolka<T>(Form pOkno, string pNazwa) where T : Control
		{
			return (T)pOkno.Controls.Find(pNazwa, true)[0];
		}

		[Fact]
		public void StartPokazujeZapisaneUstawienia()
		{
			new Ustawienia { SmtpServer = "smtp.test.example", SmtpPort = 2525, ClientId = "id-klienta", ClientSecret = "sekret", SmtpUzywajLoginu = true }.SerializujDoPliku();

			using (OknoGlowne okno = new OknoGlowne())
			{
				Assert.Equal("smtp.test.example", Kontrolka<TextBox>(okno, "_smtpServer").Text);
				Assert.Equal(2525m, Kontrolka<NumericUpDown>(okno, "_smtpPort").Value);
				Assert.Equal("id-klienta", Kontrolka<TextBox>(okno, "_clientId").Text);
				Assert.Equal("sekret", Kontrolka<TextBox>(okno, "_clientSecret").Text);
				Assert.True(Kontrolka<CheckBox>(okno, "_smtpUzywajLoginu").Checked);
			}
		}

		[Fact]
		public void PrzyciskDomyslnePrzywracaParametry()
		{
			using (OknoGlowne okno = new OknoGlowne())
			{
				// PerformClick raises Click only when the button can be selected, which needs the
				// window to be shown.
				okno.Show();
				Kontrolka<TextBox>(okno, "_smtpServer").Text = "inny.example";
				Kontrolka<NumericUpDown>(okno, "_smtpPort").Value = 25;
				Kontrolka<CheckBox>(okno, "_smtpUzywajLoginu").Checked = true;

				Kontrolka<Button>(okno, "_domyslnePrzycisk").PerformClick();

				Assert.Equal("smtp.office365.com", Kontrolka<TextBox>(okno, "_smtpServer").Text);
				Assert.Equal(587m, Kontrolka<NumericUpDown>(okno, "_smtpPort").Value);
				Assert.False(Kontrolka<CheckBox>(okno, "_smtpUzywajLoginu").Checked);
			}
		}

		[Fact]
		public async Task TestPobieraTokenIKonczyNaOdmowieLicencji()
		{
			// Bez pętli komunikatów okna kontynuacje po await nie mogą czekać na kontekst Windows Forms.
			WindowsFormsSynchronizationContext.AutoInstall = false;
			new Ustawienia { SenderEmail = "nadawca@test.example", SmtpServer = "smtp.test.example", SmtpPort = 2525, ClientSecret = "sekret-klienta" }.SerializujDoPliku();
			// Moving the file's write time an hour back lets the later check prove that TestAsync
			// wrote the file again.
			File.SetLastWriteTimeUtc(_plik, DateTime.UtcNow.AddHours(-1));

			using (OknoGlowne okno = new OknoGlowne())
			{
				await okno.TestAsync();

				string log = Kontrolka<TextBox>(okno, "_log").Text;
				Assert.True(File.GetLastWriteTimeUtc(_plik) > DateTime.UtcNow.AddMinutes(-5));
				Assert.DoesNotContain("sekret-klienta", File.ReadAllText(_plik));
				Assert.Contains("Sender Email: nadawca@test.example", log);
				Assert.Contains("SMTP Server: smtp.test.example", log);
				Assert.Contains("SMTP Port: 2525", log);
				// After "SMTP Hasło:" there must be a positive whole number with no leading zero,
				// followed by a space.
				Assert.Matches(@"SMTP Hasło: [1-9]\d* ", log);
				Assert.Contains("ROZPOCZĘTO TEST", log);
				Assert.Contains("Klucz licencyjny MailBee został odrzucony", log);
				Assert.Contains("ZAKOŃCZONO TEST", log);
				Assert.True(Kontrolka<Button>(okno, "_testPrzycisk").Enabled);
			}

			// With default settings TestAsync fails before the start marker is logged, and the
			// button must still be enabled again afterwards.
			new Ustawienia().SerializujDoPliku();
			using (OknoGlowne okno = new OknoGlowne())
			{
				await okno.TestAsync();

				string log = Kontrolka<TextBox>(okno, "_log").Text;
				Assert.Contains("PODCZAS TESTU WYSTĄPIŁ BŁĄD!", log);
				Assert.DoesNotContain("ROZPOCZĘTO TEST", log);
				Assert.True(Kontrolka<Button>(okno, "_testPrzycisk").Enabled);
			}
		}
	}
}
