/*
 * Defines section/key configuration contracts and implements them over an XML file. The
 * constructor loads the file once, or starts from an empty config root, and all later reads and
 * writes go to the in-memory document. FindItem locates the item element for a section and key and
 * creates both on write. Every access locks the document. With autoSave each write rewrites the
 * whole file; without it this class never saves. Integers are stored as text and parsed on read.
 */
using System;
using System.IO;
using System.Xml;

namespace TorsaRen.Framework.Config
{
    /// <summary>
    /// 按节(section)与键(key)读写的配置
    /// </summary>
    public interface IConfig
    {
        string ReadString(string section, string key);
        void WriteString(string section, string key, string value);
        long ReadInt64(string section, string key, long defaultValue);
        void WriteInt64(string section, string key, long value);
    }

    public interface IConfigProvider
    {
        IConfig GetConfig(string userKey);
    }

    /// <summary>
    /// 服务地址及其来源
    /// </summary>
    public class WSUrl
    {
        public string Source { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// 存于XML文件的配置：&lt;config&gt;&lt;section name=".."&gt;&lt;item key=".."&gt;value&lt;/item&gt;...；
    /// autoSave时每次写入即保存文件
    /// </summary>
    public class ConfigImpl_XML : IConfig
    {
        private readonly string FileName;
        private readonly bool AutoSave;
        private readonly XmlDocument Doc = new XmlDocument();

        public ConfigImpl_XML(string xmlFileName, bool autoSave)
        {
            FileName = xmlFileName;
            AutoSave = autoSave;
            if (File.Exists(xmlFileName))
                Doc.Load(xmlFileName);
            else
                Doc.AppendChild(Doc.CreateElement("config"));
        }

        private XmlElement FindItem(string section, string key, bool create)
        {
            // Quote builds the XPath literal, so section A becomes section[@name='A'].
            // SelectSingleNode returns the first match, so any later duplicate sections are never
            // read.
            var sec = (XmlElement)Doc.DocumentElement.SelectSingleNode("section[@name=" + Quote(section) + "]");
            if (sec == null)
            {
                if (!create) return null;
                sec = Doc.CreateElement("section");
                sec.SetAttribute("name", section);
                Doc.DocumentElement.AppendChild(sec);
            }
            var item = (XmlElement)sec.SelectSingleNode("item[@key=" + Quote(key) + "]");
            // When reading, a missing item stays null. When writing, new elements are appended, so
            // a second write to the same key reuses them.
            if (item == null && create)
            {
                item = Doc.CreateElement("item");
                item.SetAttribute("key", key);
                sec.AppendChild(item);
            }
            return item;
        }

        private static string Quote(string value)
        {
            // XPath 1.0 literals have no escape character, so a value containing an apostrophe is
            // wrapped in double quotes instead: O'Neil becomes "O'Neil".
            return value.Contains("'") ? "\"" + value + "\"" : "'" + value + "'";
        }

        /// <summary>
        /// 没有此项时返回null
        /// </summary>
        public string ReadString(string section, string key)
        {
            lock (Doc)
            {
                XmlElement item = FindItem(section, key, false);
                return item == null ? null : item.InnerText;
            }
        }

        public void WriteString(string section, string key, string value)
        {
            lock (Doc)
            {
                // A null value is stored as empty text, so a later ReadString returns an empty
                // string rather than null.
                FindItem(section, key, true).InnerText = value ?? "";
                if (AutoSave)
                    Doc.Save(FileName);
            }
        }

        public long ReadInt64(string section, string key, long defaultValue)
        {
            long rt;
            // A missing item yields null, which TryParse rejects just as it rejects non-numeric
            // text; both cases return defaultValue.
            return long.TryParse(ReadString(section, key), out rt) ? rt : defaultValue;
        }

        public void WriteInt64(string section, string key, long value)
        {
            WriteString(section, key, value.ToString());
        }
    }
}
