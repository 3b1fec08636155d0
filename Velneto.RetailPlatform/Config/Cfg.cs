/*
 * Settings come from one XML file in the program's folder, loaded on the first lookup and cached
 * for the life of the process, so later edits to the file are not seen. GetString walks one Key
 * element per path segment below the root element, matching Name without regard to case and taking
 * the first match, then returns the named Value's text. GetBool reads through GetString.
 */
using System;
using System.IO;
using System.Xml;

namespace Velneto.RetailPlatform.Config
{
    /// <summary>
    /// Settings of the retail platform: one XML file beside the program, laid out like a registry export.
    /// &lt;Key Name="A"&gt;&lt;Key Name="B"&gt;&lt;Value Name="v"&gt;text&lt;/Value&gt;&lt;/Key&gt;&lt;/Key&gt; is read as key path A\B, value v.
    /// A missing file, key or value gives the default.
    /// </summary>
    public static class Cfg
    {
        public const string FileName = "RetailPlatform.cfg.xml";

        private static XmlDocument _doc;

        private static XmlDocument Doc
        {
            get
            {
                // A file that exists but does not parse makes Load throw before _doc is set, so
                // each later call tries again. A missing file is cached as an empty document,
                // whose null DocumentElement makes every lookup return its default.
                if (_doc == null)
                {
                    XmlDocument doc = new XmlDocument();
                    string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
                    if (File.Exists(path))
                    {
                        doc.Load(path);
                    }
                    _doc = doc;
                }
                return _doc;
            }
        }

        public static string GetString(string keyPath, string valueName, string defaultValue)
        {
            XmlNode node = Doc.DocumentElement;
            // Empty segments are dropped, so A\B\ and A\\B name the same key as A\B.
            foreach (string key in keyPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (node == null)
                {
                    break;
                }
                node = FindChild(node, "Key", key);
            }
            XmlNode value = (node == null) ? null : FindChild(node, "Value", valueName);
            return (value == null) ? defaultValue : value.InnerText;
        }

        public static bool GetBool(string keyPath, string valueName)
        {
            string value = GetString(keyPath, valueName, "0").Trim();
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        private static XmlNode FindChild(XmlNode parent, string element, string name)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.Name == element && child.Attributes["Name"] != null &&
                    child.Attributes["Name"].Value.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    return child;
                }
            }
            return null;
        }
    }
}
