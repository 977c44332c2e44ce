/*
 * Adapts a Windows Installer Session to ISessionWrapper by passing property reads and upgrade
 * detection to WixSharp's Session extensions, listing features installed locally, and guarding the
 * indexer against empty property names.
 */
using Microsoft.Deployment.WindowsInstaller;
using System;
using System.Collections.Generic;
using System.Linq;
using WixSharp;

namespace WixSharpHelpers.WindowsInstallerSession
{
    public class SessionWrapper : ISessionWrapper
    {
        public Session Session { get; }

        public SessionWrapper(Session session)
        {
            Session = session;
        }

        public string Property(string propertyName)
        {
            return Session.Property(propertyName);
        }

        public bool IsUpgrading()
        {
            return Session.IsUpgrading();
        }

        /// <summary>
        /// Returns names of features whose CurrentState is Local; any exception while enumerating
        /// yields an empty list, so callers cannot tell a failure from having no local features.
        /// </summary>
        public List<string> GetComponents()
        {
            try
            {
                var features = Session.Features
                    .Where(f => f.CurrentState == InstallState.Local)
                    .Select(f => f.Name)
                    .ToList();

                return features;
            }
            catch 
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Both accessors reject a null or empty property name with ArgumentNullException, the
        /// empty case included.
        /// </summary>
        public string this[string property]
        {
            get
            {
                if (string.IsNullOrEmpty(property))
                    throw new ArgumentNullException(nameof(property));

                return Property(property);
            }
            set
            {
                if (string.IsNullOrEmpty(property))
                    throw new ArgumentNullException(nameof(property));

                // A null value is written to the session as an empty string instead of being
                // passed on as null.
                if (value == null)
                    value = string.Empty;
                Session[property] = value;
            }
        }
    }
}
