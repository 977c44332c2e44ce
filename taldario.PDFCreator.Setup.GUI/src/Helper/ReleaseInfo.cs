/*
 * Carries one release's version, stability flag, date, change list and downloads. It offers a deep
 * copy and views of the changes filtered by type.
 */
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class ReleaseInfo
    {
        public System.Version Version { get; set; }

        public bool IsStable { get; set; }

        public string ReleaseDate { get; set; }

        public List<ChangeLogItem> Changes { get; set; }

        public List<Download> Downloads { get; set; }

        /// <summary>
        /// Simple values are assigned directly, while each ChangeLogItem and Download is duplicated
        /// through its own Copy, so the lists and their items are new. A null list in the source
        /// becomes an empty list in the copy.
        /// </summary>
        public ReleaseInfo Copy()
        {
            var copy = new ReleaseInfo()
            {
                Version = Version,
                IsStable = IsStable,
                ReleaseDate = ReleaseDate,
                Changes = new List<ChangeLogItem>(),
                Downloads = new List<Download>()
            };

            if (Changes != null)
                foreach (ChangeLogItem change in Changes)
                {
                    copy.Changes.Add(change.Copy());
                }

            if (Downloads != null)
                foreach (Download download in Downloads)
                {
                    copy.Downloads.Add(download.Copy());
                }

            return copy;
        }

        /// <summary>
        /// Each filter compares Type with the enum member's name using ordinal equality, so Type
        /// must match that spelling exactly, case included. A null Changes yields an empty list,
        /// and every read builds a new list.
        /// </summary>
        public List<ChangeLogItem> Incompatible => Changes == null ? new List<ChangeLogItem>() : Changes.FindAll(change => change.Type == UpdateChangeType.Incompatible.ToString());

        public List<ChangeLogItem> Features => Changes == null ? new List<ChangeLogItem>() : Changes.FindAll(change => change.Type == UpdateChangeType.Feature.ToString());

        public List<ChangeLogItem> Bugfixes => Changes == null ? new List<ChangeLogItem>() : Changes.FindAll(change => change.Type == UpdateChangeType.Bugfix.ToString());

        public List<ChangeLogItem> Other => Changes == null ? new List<ChangeLogItem>() : Changes.FindAll(change => change.Type == UpdateChangeType.Other.ToString());
    }
}
