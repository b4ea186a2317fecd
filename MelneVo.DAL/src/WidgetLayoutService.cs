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
    public class WidgetLayoutService : WidgetXmlService
    {
        /// <summary>
        /// Widget layout row
        /// </summary>
        private const string m_Row = "row";

        /// <summary>
        /// Widget layout col
        /// </summary>
        private const string m_Col = "col";

        /// <summary>
        /// Widget layout row span
        /// </summary>
        private const string m_RowSpan = "rowspan";

        /// <summary>
        /// Widget layout col span
        /// </summary>
        private const string m_ColSpan = "colspan";

        /// <summary>
        /// Widget id
        /// </summary>
        private const string m_Id = "id";

        /// <summary>
        /// Widget
        /// </summary>
        private const string m_Widget = "Widget";

        /// <summary>
        /// widget layout service instance
        /// </summary>
        private static WidgetLayoutService _instance;

        /// <summary>
        /// for multi thread lock
        /// </summary>
        private static object _lockObject = new object();

        /// <summary>
        /// Gets the instance
        /// </summary>
        public static WidgetLayoutService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockObject)
                    {
                        if (_instance == null)
                        {
                            _instance = new WidgetLayoutService();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Load layout config file
        /// </summary>
        public void LoadLayoutConfigFile()
        {
            try
            {
                LoadXml(MelneVoPathHelper.GetWidgetLayoutXmlPath(), MelneVoPathHelper.WidgetLayoutXmlSchemaPath);
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }
        }

        /// <summary>
        /// Add widget layout in to xml
        /// </summary>
        /// <param name="widgetLayout">widget layout</param>
        public void AddWidgetLayout(WidgetLayoutModel widgetLayout)
        {
            LoadLayoutConfigFile();
            if (XmlDoc == null)
            {
                return;
            }
             
            XmlNodeList list = XmlDoc.GetElementsByTagName(GetWidgetType(widgetLayout.ChannelType));
            System.Xml.XmlElement widget = XmlDoc.CreateElement(m_Widget, "http://widgetservice.example");

            widget.SetAttribute(m_Id, widgetLayout.Id);
            widget.SetAttribute(m_Row, widgetLayout.Row.ToString());
            widget.SetAttribute(m_Col, widgetLayout.Col.ToString());
            widget.SetAttribute(m_RowSpan, widgetLayout.RowSpan.ToString());
            widget.SetAttribute(m_ColSpan, widgetLayout.ColSpan.ToString());

            list[0].AppendChild(widget);

            XmlDoc.Save(Path);
            XmlDoc = null;
        }

        /// <summary>
        /// Update widgetlayout in xml
        /// </summary>
        /// <param name="widgetLayout">widget layout</param>
        public void UpdateWidgetLayout(WidgetLayoutModel widgetLayout)
        {
            LoadLayoutConfigFile();
            if (XmlDoc == null)
            {
                return;
            }

            XmlNodeList nodelist = XmlDoc.GetElementsByTagName(GetWidgetType(widgetLayout.ChannelType));
            foreach (System.Xml.XmlElement node in nodelist[0].ChildNodes)
            {
                if (node.GetAttribute(m_Id) == widgetLayout.Id)
                {
                    node.SetAttribute(m_Row, widgetLayout.Row.ToString());
                    node.SetAttribute(m_Col, widgetLayout.Col.ToString());
                    node.SetAttribute(m_RowSpan, widgetLayout.RowSpan.ToString());
                    node.SetAttribute(m_ColSpan, widgetLayout.ColSpan.ToString());
                }
            }

            XmlDoc.Save(Path);
            XmlDoc = null;
        }

        /// <summary>
        /// Delete widget layout in Xml
        /// </summary>
        /// <param name="id">widget layout id</param>
        /// <param name="channelType">channel service type</param>
        public void DeleteWidgetLayout(string id, int channelType)
        {
            LoadLayoutConfigFile();
            if (XmlDoc == null)
            {
                return;
            }

            XmlNodeList nodelist = XmlDoc.GetElementsByTagName(GetWidgetType(channelType));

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
        /// If the widget layout is exist
        /// </summary>
        /// <param name="id">widget id</param>
        /// <returns>return true if the the widget layout is existed</returns>
        public bool IsWidgetExist(string id)
        {
            LoadLayoutConfigFile();
            if (XmlDoc == null)
            {
                return false;
            }

            XmlNodeList nodelist = XmlDoc.GetElementsByTagName(m_Widget);

            foreach (System.Xml.XmlElement node in nodelist)
            {
                if (node.GetAttribute(m_Id) == id)
                {
                    return true;
                }
            }

            XmlDoc = null;

            return false;
        }

        /// <summary>
        /// Get widget layouts with channel type
        /// </summary>
        /// <param name="channelType">channel type</param>
        /// <returns>return the List contain widget layout</returns>
        public List<WidgetLayoutModel> GetWidgetLayouts(int channelType)
        {
            LoadLayoutConfigFile();
            if (XmlDoc == null)
            {
                return null;
            }

            try
            {
                List<WidgetLayoutModel> widgetLayoutList = new List<WidgetLayoutModel>();
                XmlNodeList nodelist = XmlDoc.GetElementsByTagName(GetWidgetType(channelType));

                WidgetLayoutModel widgetLayout;

                foreach (System.Xml.XmlElement node in nodelist[0].ChildNodes)
                {
                    widgetLayout = new WidgetLayoutModel();
                    widgetLayout.Id = node.GetAttribute(m_Id);
                    widgetLayout.Row = Convert.ToInt32(node.GetAttribute(m_Row));
                    widgetLayout.Col = Convert.ToInt32(node.GetAttribute(m_Col));
                    widgetLayout.ChannelType = channelType;
                    widgetLayout.RowSpan = Convert.ToInt32(node.GetAttribute(m_RowSpan));
                    widgetLayout.ColSpan = Convert.ToInt32(node.GetAttribute(m_ColSpan));
                    widgetLayoutList.Add(widgetLayout);
                }

                XmlDoc = null;

                return widgetLayoutList;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get widget type string with widget type enum
        /// </summary>
        /// <param name="widgettype">widget type</param>
        /// <returns>return widget type string</returns>
        private static string GetWidgetType(int widgettype)
        {
            return WidgetTypeStr.GetWidgetTypeString(widgettype);
        }
    }
}
