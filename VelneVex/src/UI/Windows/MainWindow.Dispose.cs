/*
 * Releases the window's log style objects and its designer component container on explicit
 * disposal, then hands off to the base form for its own cleanup.
 */
using MaterialSkin.Controls;
using JaltevanLibrary2.Scraping.Reporting;
using VelneVex.Logging;
using VelneVex.Tooling;

namespace VelneVex.UI.Windows
{
    public sealed partial class MainWindow : MaterialForm, IGlobalReporting, IGameReporting, IStringLogger, IAccurateTimerCallback
    {
        protected override void Dispose(bool disposing)
        {
            // The styles are released only on this explicit path, so they share the null check on
            // the component container.
            if (disposing && components != null)
            {
                _StyleError.Dispose();
                _StyleException.Dispose();
                _StyleInformation.Dispose();
                _StyleVerbose.Dispose();
                _StyleWarning.Dispose();
                components.Dispose();
            }
            // Runs on every call, including when disposing is false.
            base.Dispose(disposing);
        }
    }
}
