using System;
using System.IO;
using System.Xml.Linq;
using Velneto.RetailPlatform.Config;

namespace Velneto.RetailPlatform.RBMSupport
{
    /// <summary>
    /// Alerts for the remote monitoring agent (RBM): one XML file per component state change,
    /// written into the folder the settings name (RBMSupport\AlertFolder), when RBMSupport\Enabled is set.
    /// </summary>
    public static class RBMHelper
    {
        public static bool Enabled
        {
            get { return Cfg.GetBool(@"RBMSupport", "Enabled"); }
        }

        public static void WriteComponentAlertMsgFile(string componentId, string state, string displayMessage, string detailMessage)
        {
            string folder = Cfg.GetString(@"RBMSupport", "AlertFolder", "RBM");
            Directory.CreateDirectory(folder);
            DateTime now = DateTime.Now;
            new XElement("ComponentAlert",
                new XAttribute("component", componentId),
                new XAttribute("state", state),
                new XAttribute("time", now.ToString("s")),
                new XAttribute("display", displayMessage),
                new XAttribute("detail", detailMessage))
                .Save(Path.Combine(folder, componentId + "_" + now.ToString("yyyyMMddHHmmssfffffff") + ".xml"));
        }
    }
}
