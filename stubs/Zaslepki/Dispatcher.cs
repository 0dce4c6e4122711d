// Zastępstwo klasy Dispatcher z WPF (WindowsBase). WindowsBase w Mono nie ma Invoke(Action), a inne
// przeciążenia Invoke rzucają NotImplementedException. WPF nie jest tu odtwarzany: są tylko dwie
// składowe używane przez OknoGlowne, a Invoke wykonuje akcję od razu, w wątku wywołującym.
using System;

namespace System.Windows.Threading
{
	/// <summary>
	/// Wykonuje akcje w imieniu okna.
	/// </summary>
	public sealed class Dispatcher
	{
		/// <summary>
		/// Dyspozytor bieżącego wątku.
		/// </summary>
		public static Dispatcher CurrentDispatcher { get; } = new Dispatcher();

		/// <summary>
		/// Wykonuje akcję od razu, w wątku wywołującym.
		/// </summary>
		/// <param name="pAkcja">Akcja do wykonania.</param>
		public void Invoke(Action pAkcja)
		{
			pAkcja();
		}
	}
}
