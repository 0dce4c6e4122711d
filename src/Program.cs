using System;
using System.Windows.Forms;

namespace TestWysylkiOFFICE365
{
	/// <summary>
	/// Punkt startowy programu.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// Uruchamia okno główne.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			Application.Run(new OknoGlowne());
		}
	}
}
