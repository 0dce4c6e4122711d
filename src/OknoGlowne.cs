/*
 * A WinForms window for testing mail sending. It loads and saves its settings in an Ustawienia
 * object and binds every input control to it. The Test button gets an app-only token through MSAL
 * with a client secret. It then turns the token into an XOAUTH2 key for MailBee and sends one
 * message over SMTP. Progress and errors go to a log box that shows the newest entry first. Any
 * thread that writes to the log goes through the dispatcher captured when the form was built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Threading;
using MailBee;
using MailBee.Security;
using MailBee.SmtpMail;
using Microsoft.Identity.Client;
using TestWysylkiOFFICE365.Properties;

namespace TestWysylkiOFFICE365
{
	public class OknoGlowne : Form
	{
		/// <summary>
		/// Captured on the thread that builds the form; DodajLog and TestAsync's finally block use
		/// it to run UI updates on that thread.
		/// </summary>
		private readonly Dispatcher _dyspozytor = Dispatcher.CurrentDispatcher;

		/// <summary>
		/// Holds the defaults until the constructor replaces it with the settings file's contents,
		/// if the file exists.
		/// </summary>
		private readonly Ustawienia _ustawienia = new Ustawienia().UstawDomyslne();

		private IContainer components = null;

		private TableLayoutPanel _ukladTabela;

		private Button _testPrzycisk;

		private TextBox _log;

		private Label _smtpServerNapis;

		private Label _scopesNapis;

		private Label _clientIdNapis;

		private Label _clientSecretNapis;

		private Label _tenantIdNapis;

		private Label _senderEmailNapis;

		private TextBox _senderEmail;

		private TextBox _tenantId;

		private TextBox _clientSecret;

		private TextBox _clientId;

		private TextBox _scopes;

		private TextBox _smtpServer;

		private Label _smtpPortNapis;

		private NumericUpDown _smtpPort;

		private Button _domyslnePrzycisk;

		private TextBox _smtpHaslo;

		private TextBox _smtpUzytkownik;

		private Label _smtpUzytkownikNapis;

		private Label _smtpHasloNapis;

		private Label _authenticationMethodsNapis;

		private ComboBox _authenticationMethods;

		private Label _sslStartupModeNapis;

		private ComboBox _sslStartupMode;

		private CheckBox _smtpUzywajLoginu;

		public OknoGlowne()
		{
			InitializeComponent();
			using (MemoryStream strumień = new MemoryStream(Resources.PP20))
			{
				base.Icon = new Icon(strumień, 16, 16);
			}
			// The settings must be loaded before the bindings below are created, because each
			// binding keeps a reference to the object held at that moment. If a loading error
			// occurs, defaults are used and a message box reports it.
			if (File.Exists(Ustawienia.Plik))
			{
				try
				{
					_ustawienia = Ustawienia.DeserializujZPliku();
				}
				catch (Exception exception)
				{
					_ustawienia = new Ustawienia().UstawDomyslne();
					MessageBox.Show(this, "Błąd wczytywania ustawień: " + exception.Message, "Ustawienia nie zostały wczytane", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			// The combo boxes are filled with every enum value before binding, so that the bound
			// SelectedItem can match an existing item.
			foreach (AuthenticationMethods metoda in Enum.GetValues(typeof(AuthenticationMethods)))
			{
				_authenticationMethods.Items.Add(metoda);
			}
			foreach (SslStartupMode tryb in Enum.GetValues(typeof(SslStartupMode)))
			{
				_sslStartupMode.Items.Add(tryb);
			}
			// Each control gets exactly one binding, which is why the reset handler can refer to
			// it as DataBindings[0].
			_authenticationMethods.DataBindings.Add("SelectedItem", _ustawienia, "AuthenticationMethods");
			_clientId.DataBindings.Add("Text", _ustawienia, "ClientId");
			_clientSecret.DataBindings.Add("Text", _ustawienia, "ClientSecret");
			_scopes.DataBindings.Add("Text", _ustawienia, "Scopes");
			_senderEmail.DataBindings.Add("Text", _ustawienia, "SenderEmail");
			_smtpHaslo.DataBindings.Add("Text", _ustawienia, "SmtpHaslo");
			_smtpPort.DataBindings.Add("Value", _ustawienia, "SmtpPort", formattingEnabled: true);
			_smtpServer.DataBindings.Add("Text", _ustawienia, "SmtpServer");
			_smtpUzytkownik.DataBindings.Add("Text", _ustawienia, "SmtpUzytkownik");
			_smtpUzywajLoginu.DataBindings.Add("Checked", _ustawienia, "SmtpUzywajLoginu");
			_sslStartupMode.DataBindings.Add("SelectedItem", _ustawienia, "SslStartupMode");
			_tenantId.DataBindings.Add("Text", _ustawienia, "TenantId");
			_testPrzycisk.Click += async delegate
			{
				await TestAsync();
			};
			_domyslnePrzycisk.Click += delegate
			{
				// Resets the same instance in place and then calls ReadValue on every binding, so
				// each control shows the restored values.
				_ustawienia.UstawDomyslne();
				_authenticationMethods.DataBindings[0].ReadValue();
				_clientId.DataBindings[0].ReadValue();
				_clientSecret.DataBindings[0].ReadValue();
				_scopes.DataBindings[0].ReadValue();
				_senderEmail.DataBindings[0].ReadValue();
				_smtpHaslo.DataBindings[0].ReadValue();
				_smtpServer.DataBindings[0].ReadValue();
				_smtpPort.DataBindings[0].ReadValue();
				_smtpUzytkownik.DataBindings[0].ReadValue();
				_smtpUzywajLoginu.DataBindings[0].ReadValue();
				_sslStartupMode.DataBindings[0].ReadValue();
				_tenantId.DataBindings[0].ReadValue();
			};
		}

		/// <summary>
		/// Saves the settings before testing. If the token request fails, the test stops there,
		/// even when SmtpUzywajLoginu is set.
		/// </summary>
		public async Task TestAsync()
		{
			_testPrzycisk.Enabled = false;
			DateTime start = DateTime.Now;
			try
			{
				_ustawienia.SerializujDoPliku();
				_log.Clear();
				Smtp.LicenseKey = "<mailbee-license-key>";
				string clientId = (_ustawienia.ClientId ?? string.Empty).Trim();
				string tenantId = (_ustawienia.TenantId ?? string.Empty).Trim();
				string clientSecret = (_ustawienia.ClientSecret ?? string.Empty).Trim();
				string senderEmail = (_ustawienia.SenderEmail ?? string.Empty).Trim();
				// MSAL receives exactly one scope: the trimmed Scopes text, or an empty string if
				// Scopes is null.
				string[] scopes = new string[1] { (_ustawienia.Scopes ?? string.Empty).Trim() };
				IConfidentialClientApplication app = ConfidentialClientApplicationBuilder.Create(clientId).WithTenantId(tenantId)
					.WithClientSecret(clientSecret)
					.Build();
				AuthenticationResult authResult = await app.AcquireTokenForClient(scopes).ExecuteAsync();
				string xOAuthKey = MailBee.OAuth2.GetXOAuthKeyStatic(senderEmail, authResult.AccessToken);
				Smtp mailer = new Smtp
				{
					SmtpServers = 
					{
						new SmtpServer((_ustawienia.SmtpServer ?? string.Empty).Trim(), _ustawienia.SmtpPort, 0)
						{
							// With OAuth, the account name stays null because the XOAUTH2 key,
							// passed as the password, carries the sender and the token.
							SslMode = _ustawienia.SslStartupMode,
							AccountName = null,
							Password = xOAuthKey,
							AuthMethods = _ustawienia.AuthenticationMethods
						}
					},
					From = { AsString = senderEmail },
					To = { AsString = "odbiorca@dostawca.example" },
					Subject = "Testowa wiadomość systemu Komax",
					BodyPlainText = "Proszę potwierdzić odebranie wiadomości wysyłając e-mail zwrotny na adres odbiorca@dostawca.example."
				};
				// Replaces the OAuth key with a plain user name and password; the token acquired
				// above then goes unused.
				if (_ustawienia.SmtpUzywajLoginu)
				{
					mailer.SmtpServers[0].AccountName = _ustawienia.SmtpUzytkownik;
					mailer.SmtpServers[0].Password = _ustawienia.SmtpHaslo;
				}
				// DodajLog prepends each entry, so these parameter lines appear in reverse order.
				// The "ROZPOCZĘTO TEST" line, written last, ends up at the top.
				DodajLog("    Sender Email: " + senderEmail, true);
				DodajLog("    Tenant ID: " + _ustawienia.TenantId, true);
				DodajLog("    Scopes: " + _ustawienia.Scopes, true);
				// Only the lengths of the secret and the password are logged, not their contents.
				DodajLog($"    Client Secret: {_ustawienia.ClientSecret.Length} znaków", true);
				DodajLog("    Client ID: " + _ustawienia.ClientId, true);
				DodajLog($"    SMTP SslStartupMode: {mailer.SmtpServers[0].SslMode}", true);
				DodajLog($"    SMTP AuthenticationMethods: {mailer.SmtpServers[0].AuthMethods}", true);
				DodajLog($"    SMTP Hasło: {mailer.SmtpServers[0].Password.Length} zanków", true);
				DodajLog("    SMTP Użytkownik: " + mailer.SmtpServers[0].AccountName, true);
				DodajLog($"    SMTP SmtpUzywajLoginu: {_ustawienia.SmtpUzywajLoginu}", true);
				DodajLog($"    SMTP Port: {mailer.SmtpServers[0].Port}", true);
				DodajLog("    SMTP Server: " + mailer.SmtpServers[0].Name, true);
				DodajLog($"ROZPOCZĘTO TEST {start:yyyy.MM.dd HH:mm:ss}");
				await mailer.SendAsync();
				Console.WriteLine("Wiadomość została wysłana!");
			}
			catch (Exception ex)
			{
				// Because entries are prepended, the error banner appears above the exception
				// text.
				DodajLog(ex.ToString());
				DodajLog("PODCZAS TESTU WYSTĄPIŁ BŁĄD!");
			}
			finally
			{
				DateTime now = DateTime.Now;
				// The duration comes from the local clock, e.g. a start at 10:00:00 and an end at
				// 10:00:02.5 give 2.5 s.
				DodajLog($"ZAKOŃCZONO TEST {now:yyyy.MM.dd HH:mm:ss} ({(now - start).TotalSeconds} s)");
				_dyspozytor.Invoke(() => _testPrzycisk.Enabled = true);
			}
		}

		/// <summary>
		/// Null or empty text is ignored. Each entry goes above the existing text, followed by one
		/// line break, or two when pCzyPojedynczyNewLine is false. Example: on an empty log, ("X",
		/// true) gives "X⏎", and then ("Y") gives "Y⏎⏎X⏎".
		/// </summary>
		private void DodajLog(string pTekst, bool pCzyPojedynczyNewLine = false)
		{
			if (string.IsNullOrEmpty(pTekst))
			{
				return;
			}
			_dyspozytor.Invoke(delegate
			{
				_log.Text = pTekst + Environment.NewLine + (pCzyPojedynczyNewLine ? string.Empty : Environment.NewLine) + _log.Text;
			});
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a two-column table with 15 rows. The label column sizes to its content, the input
		/// column fills the rest, and row 13 (the log, spanning both columns) takes all leftover
		/// height. The texts set here are replaced by the bound settings.
		/// </summary>
		private void InitializeComponent()
		{
			_ukladTabela = new System.Windows.Forms.TableLayoutPanel();
			_sslStartupMode = new System.Windows.Forms.ComboBox();
			_sslStartupModeNapis = new System.Windows.Forms.Label();
			_authenticationMethodsNapis = new System.Windows.Forms.Label();
			_smtpHaslo = new System.Windows.Forms.TextBox();
			_smtpUzytkownik = new System.Windows.Forms.TextBox();
			_smtpUzytkownikNapis = new System.Windows.Forms.Label();
			_smtpPortNapis = new System.Windows.Forms.Label();
			_senderEmail = new System.Windows.Forms.TextBox();
			_tenantId = new System.Windows.Forms.TextBox();
			_clientSecret = new System.Windows.Forms.TextBox();
			_clientId = new System.Windows.Forms.TextBox();
			_scopes = new System.Windows.Forms.TextBox();
			_log = new System.Windows.Forms.TextBox();
			_smtpServerNapis = new System.Windows.Forms.Label();
			_scopesNapis = new System.Windows.Forms.Label();
			_clientIdNapis = new System.Windows.Forms.Label();
			_clientSecretNapis = new System.Windows.Forms.Label();
			_tenantIdNapis = new System.Windows.Forms.Label();
			_senderEmailNapis = new System.Windows.Forms.Label();
			_testPrzycisk = new System.Windows.Forms.Button();
			_smtpServer = new System.Windows.Forms.TextBox();
			_smtpPort = new System.Windows.Forms.NumericUpDown();
			_domyslnePrzycisk = new System.Windows.Forms.Button();
			_smtpHasloNapis = new System.Windows.Forms.Label();
			_authenticationMethods = new System.Windows.Forms.ComboBox();
			_smtpUzywajLoginu = new System.Windows.Forms.CheckBox();
			_ukladTabela.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)_smtpPort).BeginInit();
			base.SuspendLayout();
			_ukladTabela.ColumnCount = 2;
			_ukladTabela.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			_ukladTabela.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			_ukladTabela.Controls.Add(_sslStartupMode, 1, 6);
			_ukladTabela.Controls.Add(_sslStartupModeNapis, 0, 6);
			_ukladTabela.Controls.Add(_authenticationMethodsNapis, 0, 5);
			_ukladTabela.Controls.Add(_smtpHaslo, 1, 4);
			_ukladTabela.Controls.Add(_smtpUzytkownik, 1, 3);
			_ukladTabela.Controls.Add(_smtpUzytkownikNapis, 0, 3);
			_ukladTabela.Controls.Add(_smtpPortNapis, 0, 1);
			_ukladTabela.Controls.Add(_senderEmail, 1, 11);
			_ukladTabela.Controls.Add(_tenantId, 1, 10);
			_ukladTabela.Controls.Add(_clientSecret, 1, 9);
			_ukladTabela.Controls.Add(_clientId, 1, 8);
			_ukladTabela.Controls.Add(_scopes, 1, 7);
			_ukladTabela.Controls.Add(_log, 0, 13);
			_ukladTabela.Controls.Add(_smtpServerNapis, 0, 0);
			_ukladTabela.Controls.Add(_scopesNapis, 0, 7);
			_ukladTabela.Controls.Add(_clientIdNapis, 0, 8);
			_ukladTabela.Controls.Add(_clientSecretNapis, 0, 9);
			_ukladTabela.Controls.Add(_tenantIdNapis, 0, 10);
			_ukladTabela.Controls.Add(_senderEmailNapis, 0, 11);
			_ukladTabela.Controls.Add(_testPrzycisk, 1, 14);
			_ukladTabela.Controls.Add(_smtpServer, 1, 0);
			_ukladTabela.Controls.Add(_smtpPort, 1, 1);
			_ukladTabela.Controls.Add(_domyslnePrzycisk, 1, 12);
			_ukladTabela.Controls.Add(_smtpHasloNapis, 0, 4);
			_ukladTabela.Controls.Add(_authenticationMethods, 1, 5);
			_ukladTabela.Controls.Add(_smtpUzywajLoginu, 1, 2);
			_ukladTabela.Dock = System.Windows.Forms.DockStyle.Fill;
			_ukladTabela.Location = new System.Drawing.Point(0, 0);
			_ukladTabela.Name = "_ukladTabela";
			_ukladTabela.RowCount = 15;
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			_ukladTabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_ukladTabela.Size = new System.Drawing.Size(684, 461);
			_ukladTabela.TabIndex = 0;
			_sslStartupMode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_sslStartupMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			_sslStartupMode.FormattingEnabled = true;
			_sslStartupMode.Location = new System.Drawing.Point(115, 157);
			_sslStartupMode.Name = "_sslStartupMode";
			_sslStartupMode.Size = new System.Drawing.Size(566, 21);
			_sslStartupMode.TabIndex = 12;
			_sslStartupModeNapis.Anchor = System.Windows.Forms.AnchorStyles.Left;
			_sslStartupModeNapis.AutoSize = true;
			_sslStartupModeNapis.Location = new System.Drawing.Point(3, 161);
			_sslStartupModeNapis.Name = "_sslStartupModeNapis";
			_sslStartupModeNapis.Size = new System.Drawing.Size(98, 13);
			_sslStartupModeNapis.TabIndex = 11;
			_sslStartupModeNapis.Text = "Metoda startu SSL:";
			_authenticationMethodsNapis.Anchor = System.Windows.Forms.AnchorStyles.Left;
			_authenticationMethodsNapis.AutoSize = true;
			_authenticationMethodsNapis.Location = new System.Drawing.Point(3, 134);
			_authenticationMethodsNapis.Name = "_authenticationMethodsNapis";
			_authenticationMethodsNapis.Size = new System.Drawing.Size(106, 13);
			_authenticationMethodsNapis.TabIndex = 9;
			_authenticationMethodsNapis.Text = "Metoda autentykacji:";
			_smtpHaslo.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_smtpHaslo.Location = new System.Drawing.Point(115, 104);
			_smtpHaslo.Name = "_smtpHaslo";
			_smtpHaslo.PasswordChar = '*';
			_smtpHaslo.Size = new System.Drawing.Size(566, 20);
			_smtpHaslo.TabIndex = 8;
			_smtpUzytkownik.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_smtpUzytkownik.Location = new System.Drawing.Point(115, 78);
			_smtpUzytkownik.Name = "_smtpUzytkownik";
			_smtpUzytkownik.Size = new System.Drawing.Size(566, 20);
			_smtpUzytkownik.TabIndex = 6;
			_smtpUzytkownik.Text = "uzytkownik@klient.example";
			_smtpUzytkownikNapis.Anchor = System.Windows.Forms.AnchorStyles.Left;
			_smtpUzytkownikNapis.AutoSize = true;
			_smtpUzytkownikNapis.Location = new System.Drawing.Point(3, 81);
			_smtpUzytkownikNapis.Name = "_smtpUzytkownikNapis";
			_smtpUzytkownikNapis.Size = new System.Drawing.Size(98, 13);
			_smtpUzytkownikNapis.TabIndex = 5;
			_smtpUzytkownikNapis.Text = "Użytkownik SMTP:";
			_smtpPortNapis.Anchor = System.Windows.Forms.AnchorStyles.Left;
			_smtpPortNapis.AutoSize = true;
			_smtpPortNapis.Location = new System.Drawing.Point(3, 32);
			_smtpPortNapis.Name = "_smtpPortNapis";
			_smtpPortNapis.Size = new System.Drawing.Size(62, 13);
			_smtpPortNapis.TabIndex = 2;
			_smtpPortNapis.Text = "Port SMTP:";
			_senderEmail.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_senderEmail.Location = new System.Drawing.Point(115, 288);
			_senderEmail.Name = "_senderEmail";
			_senderEmail.Size = new System.Drawing.Size(566, 20);
			_senderEmail.TabIndex = 22;
			_senderEmail.Text = "uzytkownik@klient.example";
			_tenantId.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_tenantId.Location = new System.Drawing.Point(115, 262);
			_tenantId.Name = "_tenantId";
			_tenantId.Size = new System.Drawing.Size(566, 20);
			_tenantId.TabIndex = 20;
			_tenantId.Text = "<tenant-id>";
			_clientSecret.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_clientSecret.Location = new System.Drawing.Point(115, 236);
			_clientSecret.Name = "_clientSecret";
			_clientSecret.PasswordChar = '*';
			_clientSecret.Size = new System.Drawing.Size(566, 20);
			_clientSecret.TabIndex = 18;
			_clientSecret.Text = "<client-secret>";
			_clientId.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_clientId.AutoCompleteCustomSource.AddRange(new string[3] { "<client-id-1>", "<client-id-2>", "<client-id-3>" });
			_clientId.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			_clientId.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			_clientId.Location = new System.Drawing.Point(115, 210);
			_clientId.Name = "_clientId";
			_clientId.Size = new System.Drawing.Size(566, 20);
			_clientId.TabIndex = 16;
			_clientId.Text = "<client-id-1>";
			_scopes.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_scopes.AutoCompleteCustomSource.AddRange(new string[1] { "https://outlook.office365.com/.default" });
			_scopes.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			_scopes.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			_scopes.Location = new System.Drawing.Point(115, 184);
			_scopes.Name = "_scopes";
			_scopes.Size = new System.Drawing.Size(566, 20);
			_scopes.TabIndex = 14;
			_scopes.Text = "https://outlook.office365.com/.default";
			_log.AcceptsReturn = true;
			_log.AcceptsTab = true;
			_ukladTabela.SetColumnSpan(_log, 2);
			_log.Dock = System.Windows.Forms.DockStyle.Fill;
			_log.Location = new System.Drawing.Point(3, 343);
			_log.Multiline = true;
			_log.Name = "_log";
			_log.ReadOnly = true;
			_log.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			_log.Size = new System.Drawing.Size(678, 49);
			_log.TabIndex = 24;
			_smtpServerNapis.Anchor = System.Windows.Forms.AnchorStyles.Left;
			_smtpServerNapis.AutoSize = true;
			_smtpServerNapis.Location = new System.Drawing.Point(3, 6);
			_smtpServerNapis.Name = "_smtpServerNapis";
			_smtpServerNapis.Size = new System.Drawing.Size(76, 13);
			_smtpServerNapis.TabIndex = 0;
			_smtpServerNapis.Text = "Serwer SMTP:";
			_scopesNapis.Anchor = System.Windows.Forms.AnchorStyles.Left;
			_scopesNapis.AutoSize = true;
			_scopesNapis.Location = new System.Drawing.Point(3, 187);
			_scopesNapis.Name = "_scopesNapis";
			_scopesNapis.Size = new System.Drawing.Size(41, 13);
			_scopesNapis.TabIndex = 13;
			_scopesNapis.Text = "Scope:";
			_clientIdNapis.Anchor = System.Windows.Forms.AnchorStyles.Left;
			_clientIdNapis.AutoSize = true;
			_clientIdNapis.Location = new System.Drawing.Point(3, 213);
			_clientIdNapis.Name = "_clientIdNapis";
			_clientIdNapis.Size = new System.Drawing.Size(50, 13);
			_clientIdNapis.TabIndex = 15;
			_clientIdNapis.Text = "Client ID:";
			_clientSecretNapis.Anchor = System.Windows.Forms.AnchorStyles.Left;
			_clientSecretNapis.AutoSize = true;
			_clientSecretNapis.Location = new System.Drawing.Point(3, 239);
			_clientSecretNapis.Name = "_clientSecretNapis";
			_clientSecretNapis.Size = new System.Drawing.Size(68, 13);
			_clientSecretNapis.TabIndex = 17;
			_clientSecretNapis.Text = "Client secret:";
			_tenantIdNapis.Anchor = System.Windows.Forms.AnchorStyles.Left;
			_tenantIdNapis.AutoSize = true;
			_tenantIdNapis.Location = new System.Drawing.Point(3, 265);
			_tenantIdNapis.Name = "_tenantIdNapis";
			_tenantIdNapis.Size = new System.Drawing.Size(58, 13);
			_tenantIdNapis.TabIndex = 19;
			_tenantIdNapis.Text = "Tenant ID:";
			_senderEmailNapis.Anchor = System.Windows.Forms.AnchorStyles.Left;
			_senderEmailNapis.AutoSize = true;
			_senderEmailNapis.Location = new System.Drawing.Point(3, 291);
			_senderEmailNapis.Name = "_senderEmailNapis";
			_senderEmailNapis.Size = new System.Drawing.Size(74, 13);
			_senderEmailNapis.TabIndex = 21;
			_senderEmailNapis.Text = "Sender e-mail:";
			_testPrzycisk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			_testPrzycisk.AutoSize = true;
			_testPrzycisk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			_testPrzycisk.Location = new System.Drawing.Point(581, 398);
			_testPrzycisk.MinimumSize = new System.Drawing.Size(100, 60);
			_testPrzycisk.Name = "_testPrzycisk";
			_testPrzycisk.Size = new System.Drawing.Size(100, 60);
			_testPrzycisk.TabIndex = 25;
			_testPrzycisk.Text = "&Test";
			_testPrzycisk.UseVisualStyleBackColor = false;
			_smtpServer.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_smtpServer.AutoCompleteCustomSource.AddRange(new string[3] { "smtp.office365.com", "https://klient.mail.protection.example", "https://outlook.office365.com" });
			_smtpServer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			_smtpServer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			_smtpServer.Location = new System.Drawing.Point(115, 3);
			_smtpServer.Name = "_smtpServer";
			_smtpServer.Size = new System.Drawing.Size(566, 20);
			_smtpServer.TabIndex = 1;
			_smtpServer.Text = "smtp.office365.com";
			_smtpPort.Location = new System.Drawing.Point(115, 29);
			_smtpPort.Maximum = new decimal(new int[4] { 9999, 0, 0, 0 });
			_smtpPort.Name = "_smtpPort";
			_smtpPort.Size = new System.Drawing.Size(44, 20);
			_smtpPort.TabIndex = 3;
			_smtpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			_smtpPort.Value = new decimal(new int[4] { 587, 0, 0, 0 });
			_domyslnePrzycisk.Anchor = System.Windows.Forms.AnchorStyles.Right;
			_domyslnePrzycisk.AutoSize = true;
			_domyslnePrzycisk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			_domyslnePrzycisk.Location = new System.Drawing.Point(525, 314);
			_domyslnePrzycisk.Name = "_domyslnePrzycisk";
			_domyslnePrzycisk.Size = new System.Drawing.Size(156, 23);
			_domyslnePrzycisk.TabIndex = 23;
			_domyslnePrzycisk.TabStop = false;
			_domyslnePrzycisk.Text = "&Przywróć parametry domyślne";
			_domyslnePrzycisk.UseVisualStyleBackColor = true;
			_smtpHasloNapis.Anchor = System.Windows.Forms.AnchorStyles.Left;
			_smtpHasloNapis.AutoSize = true;
			_smtpHasloNapis.Location = new System.Drawing.Point(3, 107);
			_smtpHasloNapis.Name = "_smtpHasloNapis";
			_smtpHasloNapis.Size = new System.Drawing.Size(72, 13);
			_smtpHasloNapis.TabIndex = 7;
			_smtpHasloNapis.Text = "Hasło SMTP:";
			_authenticationMethods.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_authenticationMethods.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			_authenticationMethods.FormattingEnabled = true;
			_authenticationMethods.Location = new System.Drawing.Point(115, 130);
			_authenticationMethods.Name = "_authenticationMethods";
			_authenticationMethods.Size = new System.Drawing.Size(566, 21);
			_authenticationMethods.TabIndex = 10;
			_smtpUzywajLoginu.AutoSize = true;
			_smtpUzywajLoginu.Location = new System.Drawing.Point(115, 55);
			_smtpUzywajLoginu.Name = "_smtpUzywajLoginu";
			_smtpUzywajLoginu.Size = new System.Drawing.Size(124, 17);
			_smtpUzywajLoginu.TabIndex = 4;
			_smtpUzywajLoginu.Text = "Używaj loginu SMTP";
			_smtpUzywajLoginu.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(684, 461);
			base.Controls.Add(_ukladTabela);
			base.MinimumSize = new System.Drawing.Size(700, 500);
			base.Name = "OknoGlowne";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			base.Text = "Test wysyłki OFFICE 365";
			_ukladTabela.ResumeLayout(false);
			_ukladTabela.PerformLayout();
			((System.ComponentModel.ISupportInitialize)_smtpPort).EndInit();
			base.ResumeLayout(false);
		}
	}
}
