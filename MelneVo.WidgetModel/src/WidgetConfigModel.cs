/*
 * Mutable data model for one widget: identity, version, description, author, license, icon and
 * several sizes, with no validation or defaults, so reference-typed properties stay null until
 * set.
 */
using System;

namespace MelneVo.WidgetModel
{
    public class WidgetConfigModel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// Type is a bare integer; no allowed values are defined here.
        /// </summary>
        public int Type { get; set; }

        public string Description { get; set; }

        public WidgetAuthor Author { get; set; }

        public string License { get; set; }

        public WidgetSize Size { get; set; }

        public WidgetIcon Icon { get; set; }

        /// <summary>
        /// The same WidgetSize class serves the main, flyout, setting and offline sizes.
        /// </summary>
        public WidgetSize FlyoutSize { get; set; }

        public WidgetSize SettingSize { get; set; }

        public WidgetSize OfflineSize { get; set; }
    }
}
