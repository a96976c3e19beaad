/*
 * Lets any thread set a property or call a method on a WinForms control by name, using reflection.
 * When the caller is off the control's thread, each method calls itself again through
 * Control.Invoke, which runs on the UI thread, and the else branch then does the reflective work.
 */
using System.Reflection;
using System.Windows.Forms;

namespace VelneVex.UI.Tools {

    static class UIThreadCommunication {

        delegate void SetControlPropertyThreadSafeDelegate(Control control, string propertyName, object propertyValue);
        public static void SetControlPropertyThreadSafe(Control control, string propertyName, object propertyValue) {
            if (control.InvokeRequired) {
                try {
                    // Invoke waits until the UI thread has run the call. Any exception from it,
                    // for example from a disposed control, is swallowed, so the caller sees no
                    // failure.
                    control.Invoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe), new object[] { control, propertyName, propertyValue });
                } catch { }
            } else {
                control.GetType().InvokeMember(propertyName, BindingFlags.SetProperty, null, control, new object[] { propertyValue});
            }
        }

        delegate void CallControlMethodThreadSafeDelegate(Control control, string methodName, object[] methodParams);
        public static void CallControlMethodThreadSafe(Control control, string methodName, params object[] methodParams) {
            if (control.InvokeRequired) {
                try {
                    control.Invoke(new CallControlMethodThreadSafeDelegate(CallControlMethodThreadSafe), new object[] { control, methodName, methodParams });
                } catch { }
            } else {
                // GetMethod(string) looks up public methods by name only, so the name must not be
                // overloaded.
                control.GetType().GetMethod(methodName).Invoke(control, methodParams);
            }
        }

        delegate void CallControlInterfaceThreadSafeDelegate(Control control, System.Type interface_, string methodName, object[] methodParams);
        public static void CallControlInterfaceThreadSafe(this Control control, System.Type interface_, string methodName, params object[] methodParams) {
            if (control.InvokeRequired) {
                try {
                    control.Invoke(new CallControlInterfaceThreadSafeDelegate(CallControlInterfaceThreadSafe), new object[] { control, interface_, methodName, methodParams });
                } catch { }
            } else {
                // Lookup uses the interface type, not the control's class, so explicitly
                // implemented interface members can be called.
                interface_.GetMethod(methodName).Invoke(control, methodParams);
            }
        }

    }
}
