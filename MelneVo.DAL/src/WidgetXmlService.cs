namespace MelneVo.DAL
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Schema;

    /// <summary>
    /// This is the business classs to process the xml
    /// </summary>
    public class WidgetXmlService
    {
        /// <summary>
        /// File save path
        /// </summary>
        private string m_Path;

        /// <summary>
        /// File scheme path
        /// </summary>
        private string m_SchemaPath;

        /// <summary>
        /// Gets or sets the file save path
        /// </summary>
        public string Path
        {
            get { return this.m_Path; }
            set { this.m_Path = value; }
        }

        /// <summary>
        /// Gets or sets the file scheme path
        /// </summary>
        public string SchemaPath
        {
            get { return this.m_SchemaPath; }
            set { this.m_SchemaPath = value; }
        }

        /// <summary>
        /// Gets or sets xmldocument
        /// </summary>
        protected XmlDocument XmlDoc
        {
            get;
            set;
        }

        /// <summary>
        /// Load xml
        /// </summary>
        /// <param name="xmlpath">file save path</param>
        /// <param name="schemapath">file scheme path</param>
        protected void LoadXml(string xmlpath, string schemapath)
        {
            m_Path = xmlpath;
            m_SchemaPath = schemapath;
            try
            {
                LoadXml();
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }
        }

        /// <summary>
        /// Load xml file
        /// </summary>
        protected void LoadXml()
        {
            if (!File.Exists(m_Path) || !File.Exists(m_SchemaPath))
            {
                return;
            }

            XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;
            XmlDoc.Load(Path);
        }

        /// <summary>
        /// Dispose resource
        /// </summary>
        public void Dispose()
        {
            XmlDoc = null;
        }

        /// <summary>
        /// Validate the xml
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        protected virtual void OnValidation(object sender, ValidationEventArgs e)
        {
        }
    }
}
