/*
 * Writes timestamped, thread-tagged debug entries to a log file and declares the entry points of a
 * native device library in two builds. Each logIt overload takes dbgLock, opens debugOutputFile in
 * append mode, writes one entry that begins with a newline, closes the file, and swallows any
 * exception. Each thread's indent lives in threadIndents at the slot for its managed thread id.
 * After each single-string entry that indent grows by three spaces, so a thread's later entries
 * step to the right. The debug flag does not stop output: it only makes Indent read as zero and
 * ignore writes. The native declarations come in plain and _x64 pairs because a process can only
 * load the library build that matches its own bitness.
 */
using System;
using System.IO;
using System.Threading;

namespace RallaNex.WifiDriverInstaller //This is the Wifi Driver Installer
{
    /// <summary>
    /// Static logging helper whose members all share one file path, one lock and one per-thread
    /// indent table.
    /// </summary>
    static class WifiManager
    {
        /// <summary>
        /// Appended once per indent unit, so an Indent of 6 yields six spaces between the time
        /// stamp and the message gap.
        /// </summary>
        private const string SP = " ";              // String Char space
        /// <summary>
        /// Thread ids 0 to 31 fit without growth; a thread whose managed id is 32 or more triggers
        /// resize_threadIndents on its first Indent access.
        /// </summary>
        private const int maxThrd = 32;             // Thread array initial size

        // Debug control
        internal static bool debug = true;
        /// <summary>
        /// Computed once when the class is first initialized, but the field is writable and each
        /// logIt call reads it afresh. If the Logs folder does not exist, StreamWriter throws, the
        /// catch swallows it, and nothing is logged.
        /// </summary>
        internal static string debugOutputFile = Installer.KPM_DriveLetter + @"\Installer\Logs\WifiDriverInstaller.txt";


        // Reference of the thread names to thread indent space.
        private static int[] threadIndents = new int[maxThrd];

        // Used to synchs access to the debug log
        private static object dbgLock = new object();

        /// <summary>
        /// Starts a session block when init is true: it appends blank lines, then logs source with
        /// the current date in front through logIt(string), which also advances this thread's
        /// indent. When init is false the call does nothing.
        /// </summary>
        internal static void logIt(string source, bool init)
        {
            if (init)
            {
                try     // Writes a tolerable blank line to the log
                {
                    StreamWriter log = new StreamWriter(debugOutputFile, true);
                    // WriteLine("\n") emits the newline plus a line terminator, and the next entry
                    // starts with its own newline, so sessions are separated by visible blank
                    // lines.
                    log.WriteLine("\n");
                    log.Dispose();
                }
                catch { /* Ignore */ }

                // The date becomes part of the message text, so it appears after the time stamp
                // and indent, in the form "HH:mm:ss.fff" then spaces, then "yyyy-MM-dd   source".
                string ts = DateTime.Now.ToString("yyyy-MM-dd   ");
                logIt(ts + source);
            }
        }
        /// <summary>
        /// Writes one single-line entry and then advances the calling thread's indent by three.
        /// This is the only overload that changes Indent.
        /// </summary>
        internal static void logIt(string source)
        {
            // One lock covers the file and the shared threadIndents array, so lines from different threads
            // do not interleave within an entry.
            lock (dbgLock)
            {
                try
                {
                    string ts = DateTime.Now.ToString("HH:mm:ss.fff");             // the time in HH:mm:ss.nnn format
                    string threadName = Thread.CurrentThread.Name;                      // the thread name (if set)
                    // An unnamed thread is shown by its numeric managed id, for example "12", in
                    // the seven-character name column.
                    if (string.IsNullOrEmpty(threadName))
                        threadName = Thread.CurrentThread.ManagedThreadId.ToString();   // or Thread Id if none

                    StreamWriter log = new StreamWriter(debugOutputFile, true);   // append to the existing file
                    string spc = string.Empty;
                    // Indent is read once here, under dbgLock, and may grow threadIndents for a
                    // new thread id before the spaces are built.
                    for (int ix = Indent; ix > 0; ix--)                           // indents lines based on thread and call frequency 
                        spc += SP;

                    // Each entry starts with a newline rather than ending with one, so the file's
                    // last line has no terminator until the next write. For thread id 5 at indent
                    // 3 the line is six spaces and "5", then ": ", the time, and six spaces (three
                    // for the indent plus three fixed) before source.
                    log.Write("\n{0,7}: {1}{2}   {3}", threadName, ts, spc, source);    // {0,7} gives a 7 char, right justified thread id/name
                    log.Dispose();
                    // Indent is only advanced after the write and Dispose succeed, because an
                    // exception jumps to the catch first. Successive calls on one thread indent by
                    // 0, 3, 6, and so on, and nothing here ever lowers the value.
                    Indent += 3;
                }
                catch { /* Ignore - It's only debug output */ }
            }
        }
        /// <summary>
        /// Writes a header line like logIt(string) and then each non-blank line of multiLineText
        /// beneath it. Indent is left unchanged.
        /// </summary>
        internal static void logIt(string source, string multiLineText)
        {
            lock (dbgLock)
            {
                try
                {
                    string ts = DateTime.Now.ToString("HH:mm:ss.fff");             // the time in HH:mm:ss.nnn format
                    string threadName = Thread.CurrentThread.Name;                      // the thread name (if set)
                    if (string.IsNullOrEmpty(threadName))
                        threadName = Thread.CurrentThread.ManagedThreadId.ToString();   // or Thread Id if none

                    StreamWriter log = new StreamWriter(debugOutputFile, true);   // append to the existing file
                    string spc = string.Empty;
                    for (int ix = Indent; ix > 0; ix--)                           // indents lines based on thread and call frequency 
                        spc += SP;

                    log.Write("\n{0,7}: {1}{2}   {3}", threadName, ts, spc, source);    // {0,7} gives a 7 char, right justified thread id/name

                    // Splitting on '\n' alone leaves a trailing '\r' on each line of CRLF text.
                    // Lines that are empty or whitespace-only, such as a lone "\r", are dropped.
                    string[] lines = multiLineText.Split('\n');                    // now the multiLineText
                    for (int ix = 0; ix < lines.Length; ix++)
                        if (!string.IsNullOrWhiteSpace(lines[ix]))
                            log.Write("\n                        {0}{1}", spc, lines[ix]);

                    log.Dispose();
                }
                catch { /* Ignore - It's only debug output */ }
            }
        }

        // For timestamp elapsed time calculation
        // Assume that the start hour has not changed during waits in the logging
        internal static void logIt(DateTime start, string hint)
        {
            // only process if timer was started
            DateTime now = DateTime.Now;
            // default(DateTime) has zero ticks, so passing a start that was never set writes
            // nothing. now is captured before waiting on dbgLock, so time spent blocked behind
            // other threads' logging is not counted.
            if (start.Ticks != 0)
            {
                lock (dbgLock)
                {
                    try
                    {
                        string ts = now.ToString("HH:mm:ss.fff");                     // the time in HH:mm:ss.nnn format
                        string threadName = Thread.CurrentThread.Name;                      // the thread name (if set)
                        if (string.IsNullOrEmpty(threadName))
                            threadName = Thread.CurrentThread.ManagedThreadId.ToString();   // or Thread Id if none

                        StreamWriter log = new StreamWriter(debugOutputFile, true);   // append to the existing file
                        string spc = string.Empty;
                        for (int ix = Indent; ix > 0; ix--)                           // indents lines based on thread and call frequency 
                            spc += SP;
                        TimeSpan elapsed = now.Subtract(start);
                        // Hours and days are dropped. An elapsed time of 1:02:05.042 gives 2*60 +
                        // 5 = 125 and prints "125.042".
                        int sec = (elapsed.Minutes * 60) + elapsed.Seconds;
                        // Milliseconds are zero-padded to three digits, so 7 prints as "007". A
                        // non-null hint is added in parentheses, and an empty hint prints "()".
                        // This overload does not change Indent.
                        if (hint != null)
                            log.Write("\n{0,7}: {1}{2}   ...elapsed secs {3}.{4:D3} ({5})", threadName, ts, spc, sec, elapsed.Milliseconds, hint);    // {0,7} gives a 7 char, right justified thread id/name
                        else
                            log.Write("\n{0,7}: {1}{2}   ...elapsed secs {3}.{4:D3}", threadName, ts, spc, sec, elapsed.Milliseconds);    // {0,7} gives a 7 char, right justified thread id/name
                        log.Dispose();
                    }
                    catch { /* Ignore */ }
                }
            }
        }

        // Indent spaces based on call frequency count
        // To make a visually easy to see the call frequency 
        internal static int Indent
        {
            // Returns 0 when debug is false, so no indentation is written. Otherwise it returns
            // the calling thread's slot, growing the array first if the thread id is past its end.
            // The logIt methods call it only while holding dbgLock.
            get
            {
                if (debug)
                {
                    int idx = Thread.CurrentThread.ManagedThreadId;
                    if (!(idx < threadIndents.Length))
                        resize_threadIndents();
                    return threadIndents[Thread.CurrentThread.ManagedThreadId];
                }
                else return 0;
            }
            // When debug is false the assigned value is discarded, so the indent counts freeze
            // until debug is set again.
            set
            {
                if (debug)
                {
                    int idx = Thread.CurrentThread.ManagedThreadId;
                    if (!(idx < threadIndents.Length))
                        resize_threadIndents();
                    threadIndents[Thread.CurrentThread.ManagedThreadId] = value;
                }
            }
        }
        /// <summary>
        /// Grows the table to exactly the current thread id plus one. With 32 slots and thread id
        /// 40, the new array has 41 slots: indexes 0 to 31 keep their values and 32 to 40 hold
        /// zero. It is only reached when the id is past the end, so it never shrinks the table.
        /// </summary>
        static void resize_threadIndents()
        {
            int[] temp = new int[Thread.CurrentThread.ManagedThreadId + 1];
            for (int ix = 0; ix < threadIndents.Length; ix++)
                temp[ix] = threadIndents[ix];

            // New slots start at zero, so a thread first seen after a resize begins unindented.
            for (int ix = threadIndents.Length; ix < temp.Length; ix++)
                temp[ix] = 0;

            // Other threads' existing indents carry over because their values were copied into
            // temp before this swap.
            threadIndents = temp;
        }
    }

    // Native device detection library, x32 entry points and their _x64 counterparts
    internal class USBDeviceDetection_Dll
    {
        /// <summary>
        /// Calls into the native library with the cdecl convention. ExactSpelling stops any A or W
        /// suffix lookup, and strings are marshalled as ANSI LPStr, so characters outside the
        /// current code page may not survive. bool parameters and returns use the default 4-byte
        /// Win32 BOOL marshalling.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USBDeviceDetection",
            EntryPoint = "SetLogFile",
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            ExactSpelling = true,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool SetLogFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string path);

        /// <summary>
        /// vid and pid are passed as separate ANSI strings and the native result comes back as a
        /// bool.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USBDeviceDetection",
            EntryPoint = "CheckDosDevice",
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            ExactSpelling = true,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool CheckDosDevice([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string vid,
                                                  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pid);

        /// <summary>
        /// use_DIGCF_PRESENT and isPCI go to the native side as 4-byte BOOL values, after the two
        /// ANSI id strings.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USBDeviceDetection",
            EntryPoint = "FindAndRemoveDeviceInstance",
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            ExactSpelling = true,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool FindAndRemoveDeviceInstance(bool use_DIGCF_PRESENT,
                                                  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string vid,
                                                  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pid,
                                                  bool isPCI);

        /// <summary>
        /// Takes the same argument list as FindAndRemoveDeviceInstance, so callers can pass the
        /// same values to either.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USBDeviceDetection",
            EntryPoint = "FindAndRestartDeviceInstance",
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            ExactSpelling = true,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool FindAndRestartDeviceInstance(bool use_DIGCF_PRESENT,
                                                  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string vid,
                                                  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pid,
                                                  bool isPCI);

        /// <summary>
        /// Returns an unsigned 64-bit value rather than a bool, so callers receive the native
        /// return unchanged and interpret it themselves.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USBDeviceDetection",
                   EntryPoint = "FindDriverInfoFromDeviceInterfaces",
                   CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
                   ExactSpelling = true,
                   CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern UInt64 FindDriverInfoFromDeviceInterfaces(bool use_DIGCF_PRESENT,
                                         [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string desc);

        /// <summary>
        /// Takes no arguments; only the native bool result comes back.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USBDeviceDetection",
                   EntryPoint = "ScanForHardwareChanges",
                   CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
                   ExactSpelling = true,
                   CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool ScanForHardwareChanges();

        /// <summary>
        /// Identifies the device by a single instance-id string instead of a vid and pid pair.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USBDeviceDetection",
                   EntryPoint = "IsDeviceInstanceEnabled",
                   CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
                   ExactSpelling = true,
                   CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool IsDeviceInstanceEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string devInstanceId);

        /// <summary>
        /// The extra isWin10 flag is passed to the native side as a BOOL along with the instance
        /// id.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USBDeviceDetection",
                   EntryPoint = "DisableDeviceInstance",
                   CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
                   ExactSpelling = true,
                   CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool DisableDeviceInstance([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string devInstanceId,
                                                          bool isWin10);

        [System.Runtime.InteropServices.DllImport("USBDeviceDetection",
                   EntryPoint = "EnableDeviceInstance",
                   CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
                   ExactSpelling = true,
                   CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool EnableDeviceInstance([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string devInstanceId);

        /// <summary>
        /// The _x64 suffix exists only on the managed side. EntryPoint maps each of these methods
        /// back to the same export name in the USBDeviceDetection_x64 library.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USBDeviceDetection_x64",
       EntryPoint = "SetLogFile",
       CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
       ExactSpelling = true,
       CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool SetLogFile_x64([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string path);

        [System.Runtime.InteropServices.DllImport("USBDeviceDetection_x64",
            EntryPoint = "CheckDosDevice",
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            ExactSpelling = true,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool CheckDosDevice_x64([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string vid,
                                                  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pid);

        [System.Runtime.InteropServices.DllImport("USBDeviceDetection_x64",
            EntryPoint = "FindAndRemoveDeviceInstance",
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            ExactSpelling = true,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool FindAndRemoveDeviceInstance_x64(bool use_DIGCF_PRESENT,
                                                  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string vid,
                                                  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pid,
                                                  bool isPCI);

        [System.Runtime.InteropServices.DllImport("USBDeviceDetection_x64",
            EntryPoint = "FindAndRestartDeviceInstance",
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            ExactSpelling = true,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool FindAndRestartDeviceInstance_x64(bool use_DIGCF_PRESENT,
                                                  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string vid,
                                                  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pid,
                                                  bool isPCI);

        [System.Runtime.InteropServices.DllImport("USBDeviceDetection_x64",
                   EntryPoint = "FindDriverInfoFromDeviceInterfaces",
                   CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
                   ExactSpelling = true,
                   CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern UInt64 FindDriverInfoFromDeviceInterfaces_x64(bool use_DIGCF_PRESENT,
                                         [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string desc);

        /// <summary>
        /// Loads from USBDeviceDetection_x64 and otherwise matches ScanForHardwareChanges.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USBDeviceDetection_x64",
                   EntryPoint = "ScanForHardwareChanges",
                   CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
                   ExactSpelling = true,
                   CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool ScanForHardwareChanges_x64();

        [System.Runtime.InteropServices.DllImport("USBDeviceDetection_x64",
                   EntryPoint = "IsDeviceInstanceEnabled",
                   CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
                   ExactSpelling = true,
                   CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool IsDeviceInstanceEnabled_x64([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string devInstanceId);

        [System.Runtime.InteropServices.DllImport("USBDeviceDetection_x64",
                   EntryPoint = "DisableDeviceInstance",
                   CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
                   ExactSpelling = true,
                   CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool DisableDeviceInstance_x64([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string devInstanceId,
                                                          bool isWin10);

        /// <summary>
        /// Matches EnableDeviceInstance except for the library it loads, so the pair share one
        /// argument and one BOOL result.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USBDeviceDetection_x64",
                   EntryPoint = "EnableDeviceInstance",
                   CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
                   ExactSpelling = true,
                   CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        internal static extern bool EnableDeviceInstance_x64([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string devInstanceId);
    }

}
