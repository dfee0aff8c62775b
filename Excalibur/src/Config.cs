/*
 * Writes one setting into an XML settings file. SetValue loads cfgFile, or starts a document
 * holding only a configuration root when the file is missing. It looks up the add element by xpath
 * and, if none exists, creates it under a section cut from that xpath. It then sets value and
 * saves the whole document back to cfgFile.
 */
using System;
using System.IO;
using System.Xml;

namespace Excalibur
{
    // The settings file: <configuration><appSettings><add key="Timeline" value="grpEGC"/></appSettings><timeline>...</timeline></configuration>
    public class Config
    {
        /// <summary>
        /// Path that SetValue both reads and writes; it must be set before the first call.
        /// </summary>
        public string cfgFile;

        // Writes value at an xpath of the form //section//add[@key='name'], adding the add element, its section and the file when missing.
        public void SetValue(string xpath, string value)
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(cfgFile))
            {
                doc.Load(cfgFile);
            }
            else
            {
                doc.AppendChild(doc.CreateElement("configuration"));
            }
            XmlElement node = (XmlElement)doc.SelectSingleNode(xpath);
            if (node == null)
            {
                // For //appSettings//add[@key='Timeline'] the second // sits at index 13, so
                // section is appSettings and the next two lines make key Timeline.
                string section = xpath.Substring(2, xpath.IndexOf("//", 2) - 2);
                string key = xpath.Substring(xpath.IndexOf("@key='") + 6);
                key = key.Substring(0, key.IndexOf("'"));
                // The section is looked up only as a direct child of the root, and is appended
                // there when absent.
                XmlNode parent = doc.DocumentElement.SelectSingleNode(section);
                if (parent == null)
                {
                    parent = doc.DocumentElement.AppendChild(doc.CreateElement(section));
                }
                node = doc.CreateElement("add");
                node.SetAttribute("key", key);
                parent.AppendChild(node);
            }
            node.SetAttribute("value", value);
            doc.Save(cfgFile);
        }
    }
}
