namespace TestWysylkiOFFICE365.Properties
{
	/// <summary>
	/// Zasoby programu (Properties/Resources.resx).
	/// </summary>
	internal static class Resources
	{
		private static global::System.Resources.ResourceManager _menedzerZasobow;

		/// <summary>
		/// Menedżer zasobów programu.
		/// </summary>
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (_menedzerZasobow == null)
				{
					_menedzerZasobow = new global::System.Resources.ResourceManager("TestWysylkiOFFICE365.Properties.Resources", typeof(Resources).Assembly);
				}
				return _menedzerZasobow;
			}
		}

		/// <summary>
		/// Ikona okna (PP20.ico).
		/// </summary>
		internal static byte[] PP20 => (byte[])ResourceManager.GetObject("PP20");
	}
}
