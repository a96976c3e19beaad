/*
 * Callback contract for a wizard to receive a detected system's name, path and images.
 */
using System.Drawing;

namespace VelneVex.UI.WizardInterfaces
{
    public interface ISystemDetected
    {
        void SystemDetected(string name, string path, Image thumb, Image icon);
    }
}
