// Stand-in for the outside COM component EPXWORKMSGLib, which posts work messages to a message queue.
// This replacement appends each message (queue, order id, task info, cookie) as one line to a spool file
// that the settings name (EPXWorkMsg\SpoolFile). Nothing in this repository reads that queue.
using System;
using System.IO;
using Velneto.RetailPlatform.Config;

namespace EPXWORKMSGLib
{
    public interface EpxWorkMsg
    {
        int AsyncOpCookie { get; set; }
        int OrderId { get; set; }
        string TargetQueue { get; set; }
        string TaskInfo { get; set; }
        void NotifyTaskInfo();
    }

    public class EpxWorkMsgClass : EpxWorkMsg
    {
        public int AsyncOpCookie { get; set; }
        public int OrderId { get; set; }
        public string TargetQueue { get; set; }
        public string TaskInfo { get; set; }

        public void NotifyTaskInfo()
        {
            string spool = Cfg.GetString(@"EPXWorkMsg", "SpoolFile", "orderqueue.txt");
            string folder = Path.GetDirectoryName(Path.GetFullPath(spool));
            Directory.CreateDirectory(folder);
            File.AppendAllText(spool, TargetQueue + " " + OrderId + " " + TaskInfo + " " + AsyncOpCookie + Environment.NewLine);
        }
    }
}
