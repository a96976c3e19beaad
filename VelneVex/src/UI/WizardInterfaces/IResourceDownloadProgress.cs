/*
 * Callback contract reporting download percentage and critical error messages to a wizard.
 */
namespace VelneVex.UI.WizardInterfaces
{
    public interface IResourceDownloadProgress
    {
        void DownloadProgress(int percent);
        void CriticalError(string msg);
    }
}
