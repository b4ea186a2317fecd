namespace MelneVo.DAL
{
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using MelneVo.Helpers;
    using MelneVo.WidgetModel;

    /// <summary>
    /// This is the business classs to process the xml
    /// </summary>
    public class WidgetConfigService : WidgetXmlService
    {
        /// <summary>
        /// Widget 
        /// </summary>
        private const string m_Widget = "widget";

        /// <summary>
        /// Widget Width
        /// </summary>
        private const string m_Width = "width";

        /// <summary>
        /// Widget Height
        /// </summary>
        private const string m_Height = "height";

        /// <summary>
        /// Widget Id
        /// </summary>
        private const string m_Id = "id";

        /// <summary>
        /// Widget Name
        /// </summary>
        private const string m_Name = "name";

        /// <summary>
        /// Widget Version
        /// </summary>
        private const string m_Version = "version";

        /// <summary>
        /// Widget Type
        /// </summary>
        private const string m_Type = "type";

        /// <summary>
        /// Widget Description
        /// </summary>
        private const string m_Description = "description";

        /// <summary>
        /// Widget Author
        /// </summary>
        private const string m_Author = "author";

        /// <summary>
        /// Widget Href
        /// </summary>
        private const string m_Href = "href";

        /// <summary>
        /// Widget Mail
        /// </summary>
        private const string m_Email = "email";

        /// <summary>
        /// Widget License
        /// </summary>
        private const string m_License = "license";

        /// <summary>
        /// Widget Icon
        /// </summary>
        private const string m_Icon = "icon";

        /// <summary>
        /// Widget Icon Source path
        /// </summary>
        private const string m_Src = "src";

        /// <summary>
        /// widget Flyout width
        /// </summary>
        private const string m_FlyoutView = "flyoutview";

        /// <summary>
        /// widget Setting view size
        /// </summary>
        private const string m_SettingView = "settingview";

        /// <summary>
        /// widget Offline view size
        /// </summary>
        private const string m_OfflineView = "offlineview";

        /// <summary>
        /// widget config service instance
        /// </summary>
        private static WidgetConfigService _instance;

        /// <summary>
        /// for multi thread lock
        /// </summary>
        private static object _lockObject = new object();

        /// <summary>
        /// Gets the instance
        /// </summary>
        public static WidgetConfigService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockObject)
                    {
                        if (_instance == null)
                        {
                            _instance = new WidgetConfigService();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Load xml
        /// </summary>
        /// <param name="xmlpath">xml path</param>
        private void LoadXml(string xmlpath)
        {
            SchemaPath = MelneVoPathHelper.WidgetConfigXmlSchemaPath;
            LoadXml(xmlpath, SchemaPath);
        }

        /// <summary>
        /// Get widget config out client
        /// </summary>
        /// <param name="xmlpath">widget config file path</param>
        /// <returns>widget config</returns>
        public WidgetConfigModel GetWidgetConfig(string xmlpath)
        {
            XmlDoc = null;
            LoadXml(xmlpath);
            if (XmlDoc == null)
            {
                return null;
            }

            WidgetConfigModel widgetConfig = new WidgetConfigModel();

            try
            {
                widgetConfig.Size = GetWidgetSize();
                widgetConfig.Id = GetWidgetId();
                widgetConfig.Name = GetWidgetName();
                widgetConfig.Author = GetWidgetAuthor();
                widgetConfig.Description = GetWidgetDescription();
                widgetConfig.Version = GetWidgetVersion();
                widgetConfig.Type = Convert.ToInt32(GetWidgetType());
                widgetConfig.License = GetWidgetLicense();
                widgetConfig.Icon = GetWidgetIcon();
                widgetConfig.OfflineSize = GetWidgetOfflineSize();
                widgetConfig.FlyoutSize = GetWidgetFlyoutSize();
                widgetConfig.SettingSize = GetWidgetSettingSize();          
            }
            catch (Exception)
            {
                return null;
            }

            return widgetConfig;
        }        

        /// <summary>
        /// Get the widget id with trim
        /// </summary>
        /// <returns>return widget id</returns>
        private string GetWidgetId()
        {
            return Trim(GetElementValue(m_Id));
        }

        /// <summary>
        /// trim the /n and /r in oristring
        /// </summary>
        /// <param name="oristring">the string needed to be trimed</param>
        /// <returns>return the trimed string</returns>
        private string Trim(string oristring)
        {
            return oristring.Trim().Trim("\r".ToCharArray()).Trim("\n".ToCharArray());
        }

        /// <summary>
        /// Get widget size
        /// </summary>
        /// <returns>return widget size</returns>
        private WidgetSize GetWidgetSize()
        {
            return GetSize(m_Widget);
        }

        /// <summary>
        /// Get widget name with trim
        /// </summary>
        /// <returns>return widget name</returns>
        private string GetWidgetName()
        {
            return Trim(GetElementValue(m_Name));
        }

        /// <summary>
        /// Get widget version with trim
        /// </summary>
        /// <returns>return widget version</returns>
        private string GetWidgetVersion()
        {
            return Trim(GetElementValue(m_Version));
        }

        /// <summary>
        /// Get widget description with trim
        /// </summary>
        /// <returns>return widget description</returns>
        private string GetWidgetDescription()
        {
            return Trim(GetElementValue(m_Description));
        }

        /// <summary>
        /// Get widget type with trim
        /// </summary>
        /// <returns>return widget type</returns>
        private string GetWidgetType()
        {
            string type = GetElementValue(m_Type);
            if (type == string.Empty)
            {
                type = "0";
            }

            return Trim(type);
        }

        /// <summary>
        /// Get first element by name
        /// </summary>
        /// <param name="elementname">element name</param>
        /// <returns>return the first XmlElement in the list</returns>
        private XmlElement GetFirstElementByName(string elementname)
        {
            XmlNodeList node = XmlDoc.GetElementsByTagName(elementname);
            if (node == null || node.Count == 0)
            {
                return null;
            }

            return (XmlElement)node[0];
        }

        /// <summary>
        /// Get widget author
        /// </summary>
        /// <returns>return widget author</returns>
        private WidgetAuthor GetWidgetAuthor()
        {
            WidgetAuthor author = new WidgetAuthor();

            XmlElement authornode = GetFirstElementByName(m_Author);
            if (authornode == null)
            {
                return null;
            }

            author.Name = authornode.InnerText;
            author.Href = authornode.GetAttribute(m_Href);
            author.Email = authornode.GetAttribute(m_Email);

            return author;
        }

        /// <summary>
        /// Get widget license
        /// </summary>
        /// <returns>return widget license</returns>
        private string GetWidgetLicense()
        {
            return GetElementValue(m_License);
        }

        /// <summary>
        /// Get the element value
        /// </summary>
        /// <param name="key">the path key used to find the value</param>
        /// <returns>return the string in the element</returns>
        private string GetElementValue(string key)
        {
            XmlElement node = GetFirstElementByName(key);
            if (node != null)
            {
                return node.InnerText;
            }

            return string.Empty;
        }

        /// <summary>
        /// Get widget icon
        /// </summary>
        /// <returns>return widget icon</returns>
        private WidgetIcon GetWidgetIcon()
        {
            WidgetIcon icon = new WidgetIcon();

            XmlElement iconelement = GetFirstElementByName(m_Icon);

            icon.Src = iconelement.GetAttribute(m_Src);

            return icon;
        }

        /// <summary>
        /// Get widget flyout size
        /// </summary>
        /// <returns>return widget flyout size</returns>
        private WidgetSize GetWidgetFlyoutSize()
        {
            WidgetSize size = null;

            try
            {
                size = GetSize(m_FlyoutView);            
            }
            catch
            {
                return null;
            }

            return size;
        }

        /// <summary>
        /// Get widget setting view size
        /// </summary>
        /// <returns>return widget setting view size</returns>
        private WidgetSize GetWidgetSettingSize()
        {
            WidgetSize size = null;
            try
            {
                size = GetSize(m_SettingView);
            }
            catch
            {
                return null;
            }

            return size;
        }

        /// <summary>
        /// Get widget offline view size
        /// </summary>
        /// <returns>return widget offline view size</returns>
        private WidgetSize GetWidgetOfflineSize()
        {
            WidgetSize size = null;

            try
            {
                size = GetSize(m_OfflineView);
            }
            catch
            {
                return null;
            }

            return size;
        }

        /// <summary>
        /// Get Size accoeding root key
        /// </summary>
        /// <param name="rootKey">root key</param>
        /// <returns>return the size model</returns>
        private WidgetSize GetSize(string rootKey)
        {
            WidgetSize size = new WidgetSize();

            XmlElement sizenode = GetFirstElementByName(rootKey);
            if (sizenode == null)
            {
                return null;
            }

            size.Width = Convert.ToInt32(sizenode.GetAttribute(m_Width));
            size.Height = Convert.ToInt32(sizenode.GetAttribute(m_Height));

            return size;
        }
    }
}
