/*
 * Lets code on any thread set a property or call a method on a WinForms control by name. Each
 * helper checks InvokeRequired. If it is true, the helper calls itself again on the control's UI
 * thread through Control.Invoke and a delegate with the same signature. Once on the UI thread, it
 * does the work with reflection.
 */
using System;
using System.Windows.Forms;

namespace VelneVex.UI.Tools
{
    class UIThreadCommunication
    {
        delegate void SetControlPropertyThreadSafeDelegate(Control control, string propertyName, object propertyValue);
        public static void SetControlPropertyThreadSafe( Control control, string propertyName, object propertyValue )
        {
            if (control.InvokeRequired)
            {
                try
                {
                    // Invoke blocks the calling thread until the UI thread has run the call.
                    control.Invoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe), new object[] { control, propertyName, propertyValue });
                }
                catch { }
                // Any exception raised through Invoke, including one thrown by the reflected call,
                // is discarded before this return.
                return;
            }
            // On the UI thread there is no try block, so reflection errors reach the caller. The
            // property is looked up by name on the control's runtime type.
            control.GetType().InvokeMember(propertyName, System.Reflection.BindingFlags.SetProperty, null, control, new object[] { propertyValue });
        }

        delegate void CallControlMethodThreadSafeDelegate(Control control, string methodName, object[] methodParams);
        public static void CallControlMethodThreadSafe( Control control, string methodName, params object[] methodParams )
        {
            if (control.InvokeRequired)
            {
                try
                {
                    control.Invoke(new CallControlMethodThreadSafeDelegate(CallControlMethodThreadSafe), new object[] { control, methodName, methodParams });
                }
                catch { }
                return;
            }
            // The method is looked up by name alone. An overloaded name makes GetMethod throw
            // AmbiguousMatchException.
            control.GetType().GetMethod(methodName).Invoke(control, methodParams);
        }

        delegate void CallControlInterfaceThreadSafeDelegate(Control control, Type interface_, string methodName, object[] methodParams);
        public static void CallControlInterfaceThreadSafe( Control control, Type interface_, string methodName, params object[] methodParams )
        {
            if (control.InvokeRequired)
            {
                try
                {
                    control.Invoke(new CallControlInterfaceThreadSafeDelegate(CallControlInterfaceThreadSafe), new object[] { control, interface_, methodName, methodParams });
                }
                catch { }
                return;
            }
            // The method is taken from the interface type, so methods the control implements
            // explicitly can also be called.
            interface_.GetMethod(methodName).Invoke(control, methodParams);
        }
    }
}
