/*
 * Event payload that carries a progress position, Current, and its Total, both fixed in the
 * constructor.
 */
using System;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int current, int total)
        {
            Current = current;
            Total = total;
        }

        public int Current { get; }
        public int Total { get; }
    }
}
