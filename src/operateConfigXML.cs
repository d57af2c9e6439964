/*
 * Stores and reads settings as text elements under the root of Configuration.xml in the
 * application base directory. setConfigXML creates the file with an Information root on first use;
 * otherwise it updates or appends the named element and saves. getConfigXML returns that element's
 * text, or null when the file or element is missing.
 */
using System;
using System.Xml;
using System.IO;


namespace FillTRF_blog_C1
{
    public static class operateConfigXML
    {

        /// <summary>
        /// 函数功能：增加及修改Configuration.xml，xml文件。
        /// 参数说明：
        ///     nodeName 要增加或修改的xml文件节点
        ///     nodeValue 要增加或修改的xml文件节点对应的属性值
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="nodeValue"></param>
        public static void setConfigXML(string nodeName, string nodeValue)
        {
            XmlDocument doc = new XmlDocument();
            // ApplicationBase normally ends with a directory separator, so the file name can be
            // appended directly.
            if (File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Configuration.xml"))
            {
                doc.Load(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Configuration.xml");
                XmlElement root = doc.DocumentElement;

                try
                {
                    // GetElementsByTagName searches the whole document, but the update below only
                    // looks at direct children of the root; a matching deeper element makes
                    // root[nodeName] null and the catch ends the call without saving.
                    if (doc.GetElementsByTagName(nodeName)?.Count > 0)
                    {
                        // root[nodeName] returns the first direct child element with that name, so
                        // only that element is updated when duplicates exist.
                        root[nodeName].InnerText = nodeValue;
                    }
                    else
                    {
                        XmlElement firstElement = doc.CreateElement(nodeName);
                        firstElement.InnerText = nodeValue;
                        root.AppendChild(firstElement);
                    }
                }
                catch
                {
                    // Any failure here, such as an invalid element name, returns without saving,
                    // so the file is left untouched.
                    return;
                }
                doc.Save(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Configuration.xml");
            }
            else
            {

                // First write: the file gets a declaration and an Information root holding only
                // this one setting.
                XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(xmlDeclaration);//添加一个根元素
                XmlElement root = doc.CreateElement("Information");//创建子节点   
                doc.AppendChild(root);

                XmlElement firstElement = doc.CreateElement(nodeName);
                firstElement.InnerText = nodeValue;
                root.AppendChild(firstElement); //向根元素添加子节点  

                doc.Save(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Configuration.xml");
            }
        }
        /// <summary>
        /// 函数功能：读取Configuration.xml，xml文件。
        /// 参数说明：
        ///     nodeName 要查询的xml文件节点
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public static string getConfigXML(string nodeName)
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Configuration.xml"))
            {
                doc.Load(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Configuration.xml");
                XmlElement root = doc.DocumentElement;
                // Returns null when the root has no direct child with this name; a malformed file
                // makes Load throw.
                return root[nodeName]?.InnerText;

            }
            return null;
        }
    }
}
