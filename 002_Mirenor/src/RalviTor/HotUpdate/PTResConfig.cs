using System.Collections.Generic;
using System.Xml;

namespace RalviTor.HotUpdate
{
	/// <summary>
	/// A resource-version manifest (resconfig.xml), the same format ResConfigComparer reads:
	/// &lt;config res_version="100"&gt;&lt;item name="hssd" path="" hash="md5" size="123"/&gt;...&lt;/config&gt;.
	/// Items keep the file's order; XmlConfigFile is the parsed document, saved as-is after a hot
	/// update.
	/// </summary>
	public class PTResConfig
	{
		public string version = "100";
		public List<ResItem> items = new List<ResItem>();
		XmlDocument mXml;

		public int ItemNum
		{
			get { return items.Count; }
		}

		public XmlDocument XmlConfigFile
		{
			get { return mXml; }
		}

		/// <summary>
		/// Parses the text of a resconfig.xml. A missing res_version keeps "100"; a missing or
		/// non-numeric size counts as 0.
		/// </summary>
		public static PTResConfig Create(string text)
		{
			PTResConfig config = new PTResConfig();
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(text.Trim('\uFEFF', ' ', '\r', '\n', '\t'));
			config.mXml = doc;
			XmlElement root = doc.SelectSingleNode("config") as XmlElement;
			if (root == null)
			{
				return config;
			}
			if (root.HasAttribute("res_version"))
			{
				config.version = root.GetAttribute("res_version");
			}
			foreach (XmlNode node in root.ChildNodes)
			{
				XmlElement e = node as XmlElement;
				if (e == null)
				{
					continue;
				}
				ResItem item = new ResItem();
				item.Name = e.GetAttribute("name");
				item.Path = e.GetAttribute("path");
				item.Hash = e.GetAttribute("hash");
				int size;
				int.TryParse(e.GetAttribute("size"), out size);
				item.Size = size;
				config.items.Add(item);
			}
			return config;
		}

		public ResItem GetItem(string name)
		{
			for (int i = 0; i < items.Count; i++)
			{
				if (items[i].Name == name)
				{
					return items[i];
				}
			}
			return null;
		}

		/// <summary>
		/// True when this config has no item of that name, or has it with another hash.
		/// </summary>
		public bool IsNewItem(ResItem item)
		{
			ResItem local = GetItem(item.Name);
			return local == null || !local.EqualTo(item);
		}
	}
}
