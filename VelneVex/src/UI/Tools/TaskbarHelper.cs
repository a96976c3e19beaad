/*
 * Shows progress on a window's Windows taskbar button through the COM ITaskbarList3 interface. One
 * shared instance is created when the class is first used. The two public methods pass a window
 * handle, with either a value or a state, straight to that instance.
 */
using System;
using System.Runtime.InteropServices;

namespace VelneVex.UI.Tools {

    public static partial class TaskbarHelper {

        private static readonly ITaskbarList3 _taskbarList = new TaskbarInstance() as ITaskbarList3;

        /// <summary>
        /// COM calls methods by slot position, so the declarations must keep this exact order. With
        /// PreserveSig and a void return, the HRESULT is dropped, so a failed call raises no
        /// exception.
        /// </summary>
        [ComImport]
        [Guid("EA1AFB91-9E28-4B86-90E9-9E9F8A5EEFAF")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface ITaskbarList3 {

            [PreserveSig]
            void HrInit();

            [PreserveSig]
            void AddTab(IntPtr hwnd);

            [PreserveSig]
            void DeleteTab(IntPtr hwnd);

            [PreserveSig]
            void ActivateTab(IntPtr hwnd);

            [PreserveSig]
            void SetActiveAlt(IntPtr hwnd);

            [PreserveSig]
            void MarkFullscreenWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool fFullscreen);

            [PreserveSig]
            void SetProgressValue(IntPtr hwnd, UInt64 ullCompleted, UInt64 ullTotal);

            [PreserveSig]
            void SetProgressState(IntPtr hwnd, TaskbarProgressBarStatus tbpFlags);

        }

        /// <summary>
        /// Values are bit flags passed as-is to SetProgressState.
        /// </summary>
        public enum TaskbarProgressBarStatus {
            NoProgress = 0x0,
            Indeterminate = 0x1,
            Normal = 0x2,
            Error = 0x4,
            Paused = 0x8,
        }

        public static void SetProgress(IntPtr windowHandle, int current, int total) {
            // The taskbar shows current as a fraction of total.
            _taskbarList.SetProgressValue(windowHandle, (ulong)current, (ulong)total);
        }

        public static void SetStatus(IntPtr windowHandle, TaskbarProgressBarStatus status) {
            _taskbarList.SetProgressState(windowHandle, status);
        }

    }
}
