namespace MelneVo.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using MelneVo.Helpers;
    using MelneVo.WidgetModel;

    /// <summary>
    /// This is the business classs to process the xml
    /// </summary>
    public class WidgetGalleryService : WidgetXmlService
    {
        /// <summary>
        /// Widget name
        /// </summary>
        private const string m_Name = "name";

        /// <summary>
        /// Widget width
        /// </summary>
        private const string m_Width = "width";

        /// <summary>
        /// Widget height
        /// </summary>
        private const string m_Height = "height";

        /// <summary>
        /// Widget path
        /// </summary>
        private const string m_Path = "path";

        /// <summary>
        /// Widget id
        /// </summary>
        private const string m_Id = "id";

        /// <summary>
        /// Widget
        /// </summary>
        private const string m_Widget = "Widget";

        /// <summary>
        /// widget gallery service instance
        /// </summary>
        private static WidgetGalleryService _instance;

        /// <summary>
        /// for multi thread lock
        /// </summary>
        private static object _lockObject = new object();

        /// <summary>
        /// Gets the instance
        /// </summary>
        public static WidgetGalleryService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockObject)
                    {
                        if (_instance == null)
                        {
                            _instance = new WidgetGalleryService();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Load the widget gallery config file
        /// </summary>
        public void LoadWidgetGalleryConfigFile()
        {
            LoadXml(MelneVoPathHelper.WidgetInfoXmlPath, MelneVoPathHelper.WidgetInfoXmlSchemaPath);
        }

        /// <summary>
        /// Add widget xml doc
        /// </summary>
        /// <param name="widgetElement">widget element</param>
        public void AddWidgetXmlDoc(WidgetInfoModel widgetElement)
        {
            LoadWidgetGalleryConfigFile();
            if (XmlDoc == null || widgetElement == null)
            {
                return;
            }

            if (!IsWidgetTypeOK(widgetElement.WidgetType))
            {
                return;
            }

            XmlNodeList list = XmlDoc.GetElementsByTagName(GetWidgetType(widgetElement.WidgetType));
            System.Xml.XmlElement widget = XmlDoc.CreateElement(m_Widget, "http://widgetservice.example");

            widget.SetAttribute(m_Id, widgetElement.Id);
            widget.SetAttribute(m_Width, widgetElement.Width.ToString());
            widget.SetAttribute(m_Height, widgetElement.Height.ToString());
            widget.SetAttribute(m_Path, widgetElement.Path);

            list[0].AppendChild(widget);

            XmlDoc.Save(Path);
            XmlDoc = null;
        }

        /// <summary>
        /// Update widget xml doc
        /// </summary>
        /// <param name="widgetElement">widget element</param>
        public void UpdateWidgetXmlDoc(WidgetInfoModel widgetElement)
        {
            LoadWidgetGalleryConfigFile();
            if (XmlDoc == null)
            {
                return;
            }

            if (!IsWidgetTypeOK(widgetElement.WidgetType))
            {
                return;
            }

            XmlNodeList nodelist = XmlDoc.GetElementsByTagName(GetWidgetType(widgetElement.WidgetType));
            foreach (System.Xml.XmlElement node in nodelist[0].ChildNodes)
            {
                if (node.GetAttribute(m_Id) == widgetElement.Id)
                {
                    node.SetAttribute(m_Width, widgetElement.Width.ToString());
                    node.SetAttribute(m_Height, widgetElement.Height.ToString());
                    node.SetAttribute(m_Path, widgetElement.Path);
                }
            }

            XmlDoc.Save(Path);
            XmlDoc = null;
        }

        /// <summary>
        /// Delete widget xml doc according widget id and channel type
        /// </summary>
        /// <param name="id">widget id</param>
        /// <param name="widgetType">widget type</param>
        public void DeleteWidgetXmlDoc(string id, int widgetType)
        {
            LoadWidgetGalleryConfigFile();
            if (XmlDoc == null)
            {
                return;
            }

            if (!IsWidgetTypeOK(widgetType))
            {
                return;
            }

            XmlNodeList nodelist = XmlDoc.GetElementsByTagName(GetWidgetType(widgetType));
            // A copy of the children, so removing one does not end the loop.
            foreach (System.Xml.XmlElement node in nodelist[0].ChildNodes.Cast<System.Xml.XmlElement>().ToList())
            {
                if (node.GetAttribute(m_Id) == id)
                {
                    nodelist[0].RemoveChild(node);
                }
            }

            XmlDoc.Save(Path);
            XmlDoc = null;
        }

        /// <summary>
        /// Select widget according widget id
        /// </summary>
        /// <param name="id">widget id</param>
        /// <param name="widgetType">widget type</param>
        /// <returns>if the widget is exist return the widget infomation</returns>
        private WidgetInfoModel SelectWidget(string id, int widgetType)
        {
            LoadWidgetGalleryConfigFile();
            if (XmlDoc == null)
            {
                return null;
            }

            if (!IsWidgetTypeOK(widgetType))
            {
                return null;
            }

            WidgetInfoModel widget = null;

            XmlNodeList nodelist = XmlDoc.GetElementsByTagName(GetWidgetType(widgetType));

            try
            {
                WidgetInfoModel widgetElement;
                foreach (System.Xml.XmlElement node in nodelist[0].ChildNodes)
                {
                    if (node.GetAttribute(m_Id) == id)
                    {
                        widgetElement = new WidgetInfoModel();
                        widgetElement.Id = node.GetAttribute(m_Id);
                        widgetElement.Width = Convert.ToInt32(node.GetAttribute(m_Width));
                        widgetElement.Height = Convert.ToInt32(node.GetAttribute(m_Height));
                        widgetElement.WidgetType = widgetType;
                        widgetElement.Name = node.GetAttribute(m_Name);
                        widgetElement.Path = node.GetAttribute(m_Path);
                        widget = widgetElement;
                    }
                }

                XmlDoc = null;
                return widget;
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Get Widget information
        /// </summary>
        /// <param name="id">widget Id</param>
        /// <returns>widget information</returns>
        public WidgetInfoModel GetWidgetInfo(string id)
        {
            for (int index = 0; index < (int)WidgetType.Count; ++index)
            {
                WidgetInfoModel widgetInfo = SelectWidget(id, index);
                if (widgetInfo != null)
                {
                    return widgetInfo;
                }    
            }

            return null;
        }

        /// <summary>
        /// Select All widgets according to widget type
        /// </summary>
        /// <param name="widgetType">widget type</param>
        /// <returns>return widget item list</returns>
        public List<WidgetInfoModel> SelectAllWidget(int widgetType)
        {
            LoadWidgetGalleryConfigFile();
            if (XmlDoc == null)
            {
                return null;
            }

            if (!IsWidgetTypeOK(widgetType))
            {
                return null;
            }

            List<WidgetInfoModel> widgetElementList = new List<WidgetInfoModel>();
            XmlNodeList nodelist = XmlDoc.GetElementsByTagName(GetWidgetType(widgetType));
            WidgetInfoModel widgetElement;
            foreach (System.Xml.XmlElement node in nodelist[0].ChildNodes)
            {
                try
                {
                    widgetElement = new WidgetInfoModel();
                    widgetElement.Id = node.GetAttribute(m_Id);
                    widgetElement.Width = Convert.ToInt32(node.GetAttribute(m_Width));
                    widgetElement.Height = Convert.ToInt32(node.GetAttribute(m_Height));
                    widgetElement.WidgetType = widgetType;
                    widgetElement.Name = node.GetAttribute(m_Name);
                    widgetElement.Path = node.GetAttribute(m_Path);
                }
                catch (Exception)
                {
                    continue;
                }

                widgetElementList.Add(widgetElement);
            }

            XmlDoc = null;
            return widgetElementList;
        }

        /// <summary>
        /// Get Channel type str
        /// </summary>
        /// <param name="widgettype">widget type</param>
        /// <returns>return channel type string</returns>
        private static string GetWidgetType(int widgettype)
        {
            return WidgetTypeStr.GetWidgetTypeString(widgettype);
        }

        /// <summary>
        /// If widget type is OK
        /// </summary>
        /// <param name="widgettype">widget type</param>
        /// <returns>return true if it's OK</returns>
        private static bool IsWidgetTypeOK(int widgettype)
        {
            if (widgettype > 0 && widgettype < (int)WidgetType.Count)
            {
                return true;
            }

            return false;
        }
    }
}
