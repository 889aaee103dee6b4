/*
 * Resolves an XML file path once, in the constructor, and answers node and attribute lookups
 * against it. Each lookup first checks that the path is non-empty, then creates a fresh
 * XmlOperator on that path. Lookups return "" on an empty path or on failure, except
 * getXmlNodeValue, which returns the exception message.
 */
using System;
using System.Web;
using Com.Server;
using Com.DataScript;

namespace Com.TELMEBEX.AppCode.Common
{
    public class XmlRule
    {
        private string _xmlDoc;
        private string _pathType;

        /// <summary>
        /// Changing this after construction does not re-resolve the stored path, which is built
        /// only in the constructor.
        /// </summary>
        public string PathType
        {
            get { return _pathType; }
            set { _pathType = value; }
        }

        public XmlRule(string xmlFile)
        {
            // Must be set before getXmlFilePath runs, because that method reads it. Since the
            // constructor always sets "win", the path is always built from the executable's
            // folder.
            _pathType = "win";
            this._xmlDoc = this.getXmlFilePath(xmlFile);
        }

        private string getXmlFilePath(string xmlFile)
        {
            string xmlStr = "";
            if (_pathType.Equals("win"))
            {
                // The program's folder without a trailing separator; xmlFile is appended as is, so
                // it must start with one, e.g. "/config.xml".
                xmlStr = System.Windows.Forms.Application.ExecutablePath.Substring(0, System.Windows.Forms.Application.ExecutablePath.LastIndexOfAny(new char[] { '\\', '/' }));
                xmlStr += xmlFile;
            }
            else
            {
                // MapPath needs a current HTTP request, since HttpContext.Current is null outside
                // one.
                xmlStr = HttpContext.Current.Server.MapPath(xmlFile);
            }
            return xmlStr;
        }

        public string getXmlNodeValue(string xmlNode)
        {
            XmlOperator xo;
            // A null or empty path returns "" without opening any file.
            if (!(_xmlDoc == null || _xmlDoc.Length <= 0))
            {
                xo = new XmlOperator(_xmlDoc);
                try
                {
                    return xo.GetXmlNodeValue(xmlNode);
                }
                catch (Exception e)
                {
                    // The exception's message is returned in place of a node value.
                    return e.Message;
                }
                finally
                {
                    if (xo != null) { xo = null; }
                }
            }
            else { return ""; }
        }

        public string getXmlNodePropertiesValue(string xmlNode, string Properties)
        {
            XmlOperator xo;
            if (!(_xmlDoc == null || _xmlDoc.Length <= 0))
            {
                xo = new XmlOperator(_xmlDoc);
                try
                {
                    // Returns the named attribute's value from the node the xmlNode expression
                    // selects.
                    return xo.GetXmlNodeAttributeValue(xmlNode, Properties);
                }
                catch (Exception)
                {
                    return "";
                }
                finally
                {
                    if (xo != null) { xo = null; }
                }
            }
            else { return ""; }
        }

        public string getXmlNodePropertiesValue(string xmlNode, string Properties, string PropertiesValues)
        {
            XmlOperator xo;
            if (!(_xmlDoc == null || _xmlDoc.Length <= 0))
            {
                xo = new XmlOperator(_xmlDoc);
                try
                {
                    // Example: "item", "id", "5" gives "item[@id='5']"; a value holding a single
                    // quote is put in double quotes instead.
                    string q = PropertiesValues.Contains("'") ? "\"" : "'";
                    string xpath = string.Format("{0}[@{1}={3}{2}{3}]", xmlNode, Properties, PropertiesValues, q);

                    return xo.GetXmlNodeValue(xpath);
                }
                catch (Exception)
                {
                    return "";
                }
                finally
                {
                    if (xo != null) { xo = null; }
                }
            }
            else { return ""; }
        }
    }
}
