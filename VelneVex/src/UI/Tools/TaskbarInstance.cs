using System.Runtime.InteropServices;

namespace VelneVex.UI.Tools {

    public static partial class TaskbarHelper {

        /// <summary>
        /// The shell's TaskbarList COM class, which implements ITaskbarList3.
        /// </summary>
        [ComImport]
        [Guid("56FDF344-FD6D-11D0-958A-006097C9A090")]
        [ClassInterface(ClassInterfaceType.None)]
        private class TaskbarInstance {
        }

    }
}
