/*
 * Supplies setting values read from an XML file. Load merges the key and value attributes of every
 * "add" element into a dictionary. GetValue returns the stored value, or the caller's fallback
 * when the key is absent.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using OpenHardwareMonitor.Hardware;

namespace SystemDashboard
{
    public class PersistentSettings : ISettings
    {
        private Dictionary<string, string> settings = new Dictionary<string, string>();

        public void Load(string fileName)
        {
            if (!File.Exists(fileName))
            {
                // A missing file is not an error, and the settings loaded so far stay unchanged.
                return;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            // Elements are matched at any depth. A later duplicate key overwrites an earlier one,
            // and repeated Load calls merge into the same dictionary.
            foreach (XmlElement node in doc.GetElementsByTagName("add"))
            {
                this.settings[node.GetAttribute("key")] = node.GetAttribute("value");
            }
        }

        /// <summary>
        /// The second argument is returned whenever name was never loaded.
        /// </summary>
        public string GetValue(string name, string value)
        {
            string result;
            if (this.settings.TryGetValue(name, out result))
            {
                return result;
            }
            return value;
        }
    }
}
