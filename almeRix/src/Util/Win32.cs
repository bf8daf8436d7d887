/*
 * Declares Win32 constants, flag enums and P/Invoke signatures for window placement, sounds and
 * server enumeration, and wraps NetServerEnum to count the servers it reports. The wrapper makes
 * one NetServerEnum call into a buffer the API allocates. It then walks that buffer as an array of
 * SERVER_INFO_100 records and frees it with NetApiBufferFree.
 */
using System;
using System.Runtime.InteropServices;

namespace almeRix.Util
{
    class Win32
    {
        #region Win32 CONST Values

        /// <summary>
        /// Values for the nCmdShow argument of ShowWindow; SW_SHOWNOACTIVATE shows the window
        /// without giving it focus.
        /// </summary>
        public const int SW_HIDE = 0;
        public const int SW_SHOWNOACTIVATE = 4;
        /// <summary>
        /// These bits are OR'd into the uFlags argument of SetWindowPos; for example
        /// NOACTIVATE|NOMOVE|NOSIZE gives 0x13, which keeps the current position and size.
        /// </summary>
        public const int SWP_NOACTIVATE = 0x0010;
        public const int SWP_NOMOVE = 0x0002;
        public const int SWP_NOSIZE = 1;
        public const int SWP_SHOWWINDOW = 0x0040;
        /// <summary>
        /// Passed as hWndInsertAfter, which is declared int here so -1 fits without an IntPtr
        /// conversion.
        /// </summary>
        public const int HWND_TOPMOST = -1;
        /// <summary>
        /// PlaySound flags: SND_ASYNC returns before the sound finishes, and SND_MEMORY makes the
        /// first argument in-memory sound data rather than a name.
        /// </summary>
        public const UInt32 SND_ASYNC = 0x0001;
        public const UInt32 SND_MEMORY = 0x0004;

        #endregion

        #region Win32 ENUMs
        // Define application flags for the various ways our popup can be displayed
        // to the user

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("User32.dll")]
        public static extern bool SetWindowPos(
            IntPtr hWnd,                // window handle
            int hWndInsertAfter,        // placement-order handle
            int X,                      // horizontal position
            int Y,                      // vertical position
            int cx,                     // width
            int cy,                     // height
            int uFlags);                // window positioning flags
        [DllImport("user32.dll")]
        internal static extern bool MessageBeep(uint uType);

        [DllImport("winmm.dll")]
        internal static extern bool PlaySound(string pszSound,
            IntPtr hmod, uint fdwSound);

        /// <summary>
        /// This overload takes the raw sound bytes and is meant to be used together with
        /// SND_MEMORY.
        /// </summary>
        [DllImport("Winmm.dll")]
        public static extern bool PlaySound(byte[] data, IntPtr hMod, uint dwFlags);

        /// <summary>
        /// Mirrors the SWP_ constants as a combinable flags enum; DRAWFRAME and NOREPOSITION are
        /// aliases that share the value of another member.
        /// </summary>
        [Flags()]
        public enum SWP : int
        {
            NOSIZE = 0x0001,
            NOMOVE = 0x0002,
            NOZORDER = 0x0004,
            NOREDRAW = 0x0008,
            NOACTIVATE = 0x0010,
            FRAMECHANGED = 0x0020,  /* The frame changed: send WM_NCCALCSIZE */
            SHOWWINDOW = 0x0040,
            HIDEWINDOW = 0x0080,
            NOCOPYBITS = 0x0100,
            NOOWNERZORDER = 0x0200,  /* Don't do owner Z ordering */
            NOSENDCHANGING = 0x0400,  /* Don't send WM_WINDOWPOSCHANGING */
            DRAWFRAME = FRAMECHANGED,
            NOREPOSITION = NOOWNERZORDER,
            DEFERERASE = 0x2000,
            ASYNCWINDOWPOS = 0x4000
        }

        public enum ServerTypeEnum
        {
            steNone = 0x00000000,
            steWorkstation = 0x00000001,
            steAll = 0x00000002,
            steSQLServer = 0x00000004,
            steDomainController = 0x00000008
        }

        /// <summary>
        /// Bits OR'd together for the servertype argument of NetServerEnum.
        /// </summary>
        public enum ServerType : uint
        {
            SV_TYPE_WORKSTATION = 0x00000001,
            SV_TYPE_SERVER = 0x00000002
        }


        #endregion

        #region Imported Win32 APIs

        /// <summary>
        /// The sequential Unicode layout must match the level-100 records returned by
        /// NetServerEnum, because Marshal.SizeOf of this struct is used as the stride between
        /// records.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SERVER_INFO_100
        {
            public uint sv100_platform_id;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string sv100_name;
        }

        [DllImport("netapi32", CharSet = CharSet.Auto)]
        static extern int NetServerEnum(
             string servername,
             int level,
             out IntPtr bufptr,
             int prefmaxlen,
             out int entriesread,
             out int totalentries,
             int servertype,
             string domain,
             ref int resume_handle
         );


        /// <summary>
        /// Releases the buffer that NetServerEnum allocated through bufptr.
        /// </summary>
        [DllImport("netapi32", CharSet = CharSet.Auto)]
        private static extern int NetApiBufferFree(IntPtr lpBuffer);

        #endregion


        #region NetServerEnum
        // Lists all servers of the specified type that are visible in a domain
        internal static int NetServerEnum()
        {
            string servername = "";
            // Passed as the level argument, so 100 selects the SERVER_INFO_100 record format read
            // below.
            int BUFFER_SIZE = 100;
            // -1 lets the API allocate as much as needed to return all entries in a single call.
            const int MAX_PREFERRED_LENGTH = -1;
            const ServerType serverType =
                         ServerType.SV_TYPE_WORKSTATION | ServerType.SV_TYPE_SERVER;

            IntPtr pBuffer;
            int entriesRead, totalEntries;
            // Zero starts enumeration from the beginning; only one call is made, so the handle is
            // never reused.
            int resumeHandle = 0;

            int dwRes, count = 0, size = 0;
            try
            {
                dwRes = NetServerEnum(servername, BUFFER_SIZE, out pBuffer,
                    MAX_PREFERRED_LENGTH, out entriesRead, out totalEntries, (int)serverType, null, ref resumeHandle);

                Type type = typeof(SERVER_INFO_100);

                int struct_size = Marshal.SizeOf(type);
                for (int i = 0; i < totalEntries; i++)
                {
                    // Each record lies at a fixed offset; with a 16-byte struct, i = 2 reads from
                    // pBuffer + 32.
                    IntPtr pServerInfo = new IntPtr(pBuffer.ToInt64() + ((long)i * struct_size));
                    SERVER_INFO_100 serverInfo;
                    serverInfo = (SERVER_INFO_100)Marshal.PtrToStructure(pServerInfo, type);
                    count++;
                }
                NetApiBufferFree(pBuffer);
            }
            catch (Exception ex)
            {
                // On any exception, the message and stack trace are logged as an error and the
                // method returns 0.
                SimpleLogger.Log("Error: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                return 0;
            }

            return count;
        }
        #endregion

    }
}
