/*
 * Adapts a lazily created WixSharp GenericSetup to IWixSharpSetup by forwarding its properties,
 * StartInstall and its events. Every member except InitSetup throws InvalidOperationException
 * until InitSetup has created the setup. InitSetup forces that creation on the calling thread and
 * hooks the setup's events so they are raised again with this wrapper as the sender.
 */
using System;
using WixSharp.UI;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class GenericSetupWrapper : IWixSharpSetup
    {
        public bool IsCurrentlyInstalled
        {
            get => GetSetupValue().IsCurrentlyInstalled;
            set => GetSetupValue().IsCurrentlyInstalled = value;
        }

        public string CurrentActionName => GetSetupValue().CurrentActionName;
        public int ProgressCurrentPosition => GetSetupValue().ProgressCurrentPosition;
        public string ProductVersion => GetSetupValue().ProductVersion;
        public string LogFile => GetSetupValue().LogFile;
        public int MsiErrorCode => GetSetupValue().MsiErrorCode;
        public int ProgressTotal => GetSetupValue().ProgressTotal;

        public void StartInstall(string msiParams)
        {
            GetSetupValue().StartInstall(msiParams);
        }

        private GenericSetup GetSetupValue()
        {
            if (!_genericSetup.IsValueCreated)
                throw new InvalidOperationException("Call InitSetup before accessing properties!");

            return _genericSetup.Value;
        }

        /// <summary>
        /// Each call attaches another set of forwarding handlers.
        /// </summary>
        public void InitSetup()
        {
            //WixSharp GenericSetup has some lazy initializations (as Extensions) that are important for the installation but need to be requested from the Main thread.
            var setup = _genericSetup.Value;

            setup.ActionStarted += (sender, a) => { ActionStarted?.Invoke(this, a); };
            setup.ProgressChanged += (sender, a) => { ProgressChanged?.Invoke(this, a); };
            // GenericSetup raises SetupComplete without arguments, so EventArgs.Empty is passed
            // on.
            setup.SetupComplete += () => { SetupComplete?.Invoke(this, EventArgs.Empty); };
        }

        public event EventHandler ActionStarted;

        public event EventHandler ProgressChanged;

        public event EventHandler SetupComplete;

        private Lazy<GenericSetup> _genericSetup;

        public GenericSetupWrapper(Lazy<GenericSetup> genericSetup)
        {
            _genericSetup = genericSetup;
        }
    }
}
