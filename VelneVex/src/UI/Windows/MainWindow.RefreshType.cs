/*
 * Declares a private flags enum for MainWindow whose six single-bit values combine with bitwise
 * OR.
 */
using VelneVex.Logging;
using VelneVex.Tooling;
using MaterialSkin.Controls;
using JaltevanLibrary2.Scraping.Reporting;
using System;

namespace VelneVex.UI.Windows
{
	public sealed partial class MainWindow : MaterialForm, IGlobalReporting, IGameReporting, IStringLogger, IAccurateTimerCallback
	{
		[Flags]
		private enum RefreshType
		{
			Account = 1,
			GamesAndRoms = 2,
			Gamelist = 4,
			Metadata = 8,
			Media = 16,
			Misc = 32,
			/// <summary>
			/// 255 sets all eight low bits, so it contains each of the six flags above.
			/// </summary>
			All = 255
		}
	}
}
