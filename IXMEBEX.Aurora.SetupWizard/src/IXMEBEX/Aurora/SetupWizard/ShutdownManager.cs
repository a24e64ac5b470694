/*
 * Ends the Windows session or the machine through Win32 calls. DoExitWin opens the current process
 * token, enables the shutdown privilege in it, and then calls ExitWindowsEx with the numeric value
 * of the given ShutdownMethod. The privilege must be enabled first, because ExitWindowsEx needs it
 * to shut down or restart.
 */
using System;
using System.Runtime.InteropServices;
using IXMEBEX.Aurora.SetupWizard.Properties;

namespace IXMEBEX.Aurora.SetupWizard
{
    public static class ShutdownManager
    {
        #region CONST
        /// <summary>
        /// Laid out like a TOKEN_PRIVILEGES block with one LUID and its attributes. Pack = 1 places
        /// the fields at byte offsets 0, 4 and 12 with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TokPriv1Luid
        {
        public int Count;
        public long Luid;
        public int  Attr;
        }

        [DllImport("kernel32.dll", ExactSpelling = true)]
        private static extern IntPtr GetCurrentProcess();

        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr h,int acc, ref IntPtr phtok);
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LookupPrivilegeValue(string host,
        string name,
        ref long pluid);
        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool AdjustTokenPrivileges(IntPtr htok,
        bool disall, ref TokPriv1Luid newst, int len, IntPtr prev,
        IntPtr relen);

        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool ExitWindowsEx(int flg, int rea);

        private const int SE_PRIVILEGE_ENABLED = 2;
        private const int TOKEN_QUERY = 0x00000008;
        private const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        private const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
        #endregion

        public static void DoExitWin(ShutdownMethod shutdownMethod)
        {
            Int32 nShutdownMethod = (Int32)shutdownMethod;
            bool ok;
            TokPriv1Luid tp;
            IntPtr hproc = GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            // The token is opened with adjust and query rights so AdjustTokenPrivileges can change
            // it.
            ok = OpenProcessToken(hproc,TOKEN_ADJUST_PRIVILEGES| TOKEN_QUERY, ref htok);

            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = SE_PRIVILEGE_ENABLED;
            // A null host looks up the privilege's local identifier on this machine and writes it
            // into tp.Luid.
            ok = LookupPrivilegeValue(null, SE_SHUTDOWN_NAME,ref tp.Luid);

            // A length of 0 with null pointers asks for no copy of the previous privilege state.
            ok = AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            // The reason code passed to ExitWindowsEx is 0.
            ok = ExitWindowsEx(nShutdownMethod, 0);
        }



    }
}
