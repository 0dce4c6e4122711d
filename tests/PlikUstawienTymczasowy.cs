using System;
using System.IO;

namespace TestWysylkiOFFICE365.Tests
{
	/// <summary>
	/// Kieruje Ustawienia.Plik na plik tymczasowy na czas testu i usuwa go po teście.
	/// </summary>
	public abstract class PlikUstawienTymczasowy : IDisposable
	{
		protected readonly string _plik = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

		protected PlikUstawienTymczasowy()
		{
			Ustawienia.Plik = _plik;
		}

		public void Dispose()
		{
			File.Delete(_plik);
		}
	}
}
