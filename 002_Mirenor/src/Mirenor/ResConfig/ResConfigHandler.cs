/*
 * Holds a resource list read from a config XML, each entry a name with a path, a hash and a size,
 * plus a version string and the running sum of sizes. Loading goes through LoadFromFile or
 * LoadFromContent into Parse, which replaces all state. NeedUpdateItems compares another list
 * against this one by hash. AddRecord and RmvRecord edit entries while keeping totalSize equal to
 * the sum of item sizes, and Save writes the list back in the layout Parse reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Mirenor.ResConfig
{
    public class ResConfigHandler
    {
        /// <summary>
        /// Sum of the size of every entry in items; Parse, AddRecord and RmvRecord each adjust it
        /// together with items.
        /// </summary>
        public int totalSize;
        public string res_version = "100";
        public Dictionary<string, ResConfigItem> items = new Dictionary<string, ResConfigItem>();

        /// <summary>
        /// Returns false only when the file is missing; malformed XML throws from Load. The reader
        /// skips comments, so they never reach Parse.
        /// </summary>
        public bool LoadFromFile(string filepath)
        {
            if (File.Exists(filepath))
            {
                XmlDocument xmldoc = new XmlDocument();
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                XmlReader reader = XmlReader.Create(filepath, settings);
                xmldoc.Load(reader);
                reader.Close();
                Parse(xmldoc);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Null or empty content returns false. With XmlResolver null, external resources such as
        /// DTDs are not fetched.
        /// </summary>
        public bool LoadFromContent(string content)
        {
            if (content != null && !content.Equals(string.Empty))
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(content);
                Parse(xmldoc);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resets items, totalSize and res_version first, so a document without a root config
        /// element leaves an empty list at version "100". Inside config, res_version must be
        /// present, every child must be an element with an integer size, and names must be unique,
        /// or parsing throws partway.
        /// </summary>
        private void Parse(XmlDocument doc)
        {
            items = new Dictionary<string, ResConfigItem>();
            totalSize = 0;
            res_version = "100";
            if (doc != null)
            {
                XmlNode config = doc.SelectSingleNode("config");
                if (config != null)
                {
                    res_version = config.Attributes["res_version"].Value;
                    XmlNodeList nodelist = config.ChildNodes;
                    foreach (XmlElement xe in nodelist)
                    {
                        string name = xe.GetAttribute("name");
                        string path = xe.GetAttribute("path");
                        string hash = xe.GetAttribute("hash");
                        int size = int.Parse(xe.GetAttribute("size"));
                        items.Add(name, new ResConfigItem(name, path, hash, size));
                        totalSize += size;
                    }
                }
            }
        }

        public Dictionary<string, ResConfigItem> NeedUpdateItems(ResConfigHandler handle, Dictionary<string, bool> allowUpdateNames = null)
        {
            return NeedUpdateItems(handle.items, allowUpdateNames);
        }

        /// <summary>
        /// Returns copies of the entries in items that are new here or whose hash differs. When
        /// allowUpdateNames is given, only names that are its keys are kept, and its bool values
        /// are ignored. Entries found only here are not reported. Example: this {a:h1, b:h2}
        /// against {a:h1, b:h3, c:h4} gives {b, c}; with allowUpdateNames {c} it gives {c}.
        /// </summary>
        public Dictionary<string, ResConfigItem> NeedUpdateItems(Dictionary<string, ResConfigItem> items, Dictionary<string, bool> allowUpdateNames = null)
        {
            Dictionary<string, ResConfigItem> result = new Dictionary<string, ResConfigItem>();
            foreach (KeyValuePair<string, ResConfigItem> pair in items)
            {
                ResConfigItem item = pair.Value;
                if (this.items != null && this.items.ContainsKey(item.name) && this.items[item.name].hash == item.hash)
                {
                    continue;
                }
                if (allowUpdateNames == null || allowUpdateNames.ContainsKey(item.name))
                {
                    result.Add(item.name, new ResConfigItem(item.name, item.path, item.hash, item.size));
                }
            }
            return result;
        }

        public void AddRecords(Dictionary<string, ResConfigItem> records)
        {
            foreach (KeyValuePair<string, ResConfigItem> pair in records)
            {
                AddRecord(pair.Value);
            }
        }

        /// <summary>
        /// Replacing an existing name subtracts its old size before adding the new one, so a change
        /// from size 10 to 15 raises totalSize by 5. An existing object is updated in place, while
        /// a new name stores a copy rather than the caller's object.
        /// </summary>
        public void AddRecord(ResConfigItem item)
        {
            if (item == null)
            {
                return;
            }
            if (items == null)
            {
                items = new Dictionary<string, ResConfigItem>();
            }
            if (items.ContainsKey(item.name))
            {
                totalSize -= items[item.name].size;
                items[item.name].path = item.path;
                items[item.name].hash = item.hash;
                items[item.name].size = item.size;
                totalSize += item.size;
            }
            else
            {
                items.Add(item.name, new ResConfigItem(item.name, item.path, item.hash, item.size));
                totalSize += item.size;
            }
        }

        /// <summary>
        /// Removal goes by name only; the hash and size of the argument are not compared.
        /// </summary>
        public void RmvRecord(ResConfigItem item)
        {
            if (item == null)
            {
                return;
            }
            if (items != null && items.ContainsKey(item.name))
            {
                totalSize -= items[item.name].size;
                items.Remove(item.name);
            }
        }

        /// <summary>
        /// Overwrites filepath with a config root carrying res_version and one item element per
        /// entry, in dictionary order, which Parse can read back.
        /// </summary>
        public void Save(string filepath)
        {
            XmlDocument xmldoc = new XmlDocument();
            XmlElement config = xmldoc.CreateElement("config");
            config.SetAttribute("res_version", res_version);
            xmldoc.AppendChild(config);
            foreach (KeyValuePair<string, ResConfigItem> pair in items)
            {
                XmlNode node = xmldoc.CreateElement("item");
                node.Attributes.Append(CreateAttribute(node, "name", pair.Value.name));
                node.Attributes.Append(CreateAttribute(node, "path", pair.Value.path));
                node.Attributes.Append(CreateAttribute(node, "hash", pair.Value.hash));
                node.Attributes.Append(CreateAttribute(node, "size", pair.Value.size.ToString()));
                config.AppendChild(node);
            }
            xmldoc.Save(filepath);
        }

        /// <summary>
        /// Sets the attribute on node and also returns it; any exception yields null.
        /// </summary>
        private XmlAttribute CreateAttribute(XmlNode node, string attributeName, string value)
        {
            try
            {
                XmlDocument doc = node.OwnerDocument;
                XmlAttribute attribute = null;
                attribute = doc.CreateAttribute(attributeName);
                attribute.Value = value;
                node.Attributes.SetNamedItem(attribute);
                return attribute;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Plain holder for one config entry; its fields are public, and AddRecord changes them in
    /// place.
    /// </summary>
    public class ResConfigItem
    {
        public string name;
        public string path;
        public string hash;
        public int size;

        public ResConfigItem(string n, string p, string h, int s)
        {
            name = n;
            path = p;
            hash = h;
            size = s;
        }
    }
}
