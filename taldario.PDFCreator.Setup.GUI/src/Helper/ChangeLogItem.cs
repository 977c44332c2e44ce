/*
 * Holds one change-log entry with its type, text and priority, and can format it as a bullet line
 * or copy itself.
 */
using System;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class ChangeLogItem
    {
        public string Type { get; set; }

        public string Text { get; set; }

        public int Priority { get; set; }

        /// <summary>
        /// For Text "Fix" this yields "- Fix"; a null Text yields "- ".
        /// </summary>
        public string BulletPoint => "- " + Text;

        public ChangeLogItem Copy()
        {
            return new ChangeLogItem()
            {
                Type = Type,
                Text = Text,
                Priority = Priority,
            };
        }
    }
}
