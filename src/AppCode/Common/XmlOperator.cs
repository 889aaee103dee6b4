using System.Xml;

namespace Com.TELMEBEX.AppCode.Common
{
    /// <summary>
    /// XML 文件操作：读取、设置并保存节点的值与属性
    /// </summary>
    public class XmlOperator
    {
        private readonly string _xmlFile;
        private readonly XmlDocument _doc = new XmlDocument();

        public XmlOperator(string xmlFile)
        {
            _xmlFile = xmlFile;
            // The file is read once here; Load throws if it is missing or is not well-formed XML.
            _doc.Load(xmlFile);
        }

        public string GetXmlNodeValue(string xpath)
        {
            XmlNode node = _doc.SelectSingleNode(xpath);
            // A missing node and an empty node both return "".
            return node == null ? "" : node.InnerText;
        }

        public string GetXmlNodeAttributeValue(string xpath, string attribute)
        {
            XmlNode node = _doc.SelectSingleNode(xpath);
            XmlAttribute attr = node == null ? null : node.Attributes[attribute];
            return attr == null ? "" : attr.Value;
        }

        /// <summary>
        /// 设置节点的值；节点不存在时按路径逐级创建
        /// </summary>
        public void SetXmlNodeValue(string xpath, string value)
        {
            XmlNode node = _doc;
            // Each segment is one element name, walked from the document, so the first segment is
            // the root element; missing segments are appended as new elements.
            foreach (string name in xpath.Split('/'))
            {
                XmlNode child = node.SelectSingleNode(name);
                if (child == null)
                {
                    child = _doc.CreateElement(name);
                    node.AppendChild(child);
                }
                node = child;
            }
            node.InnerText = value ?? "";
        }

        public void SaveXmlDocument()
        {
            // Writes back over the file given to the constructor.
            _doc.Save(_xmlFile);
        }
    }
}
