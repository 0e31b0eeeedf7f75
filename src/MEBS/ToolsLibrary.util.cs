/*
 * Holds lenient string parsers, plus Configuration, which loads Configuration.xml from the program
 * directory in its constructor and reads or rewrites values section by section. Each update saves
 * the whole file at once, so a Configuration built later sees the change; the tests rely on this.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace ToolsLibrary.util
{
	public class Tools
	{
		public static bool StrToBool(string s)
		{
			// "TRUE" and "1" give true, while null, "yes" or " true" give false.
			return string.Equals(s, "true", StringComparison.OrdinalIgnoreCase) || s == "1";
		}

		public static int StrToInt(string s)
		{
			return StrToInt(s, 0);
		}

		public static int StrToInt(string s, int defaultValue)
		{
			int result;
			// For example, "12" gives 12, and "abc" or null gives defaultValue.
			return int.TryParse(s, out result) ? result : defaultValue;
		}
	}

	/// <summary>
	/// 客户端系统设置文件，位于程序目录。
	/// </summary>
	public class Configuration
	{
		private string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configuration.xml");
		private XmlDocument xmlDocument = new XmlDocument();

		public Configuration()
		{
			xmlDocument.Load(fileName);
		}

		public Hashtable getSection(string section)
		{
			Hashtable hashtable = new Hashtable();
			// A missing section makes the indexer return null, and this line then throws
			// NullReferenceException. Child element names become keys, so a duplicate name keeps
			// the last text.
			foreach(XmlNode node in xmlDocument.DocumentElement[section].ChildNodes)
			{
				hashtable[node.Name] = node.InnerText;
			}
			return hashtable;
		}

		public void updateValue(string section, string key, string value)
		{
			// Only an existing section and key can be changed; a missing one throws before
			// anything is saved.
			xmlDocument.DocumentElement[section][key].InnerText = value;
			xmlDocument.Save(fileName);
		}
	}
}
