// Stand-in for wyDay's AutomaticUpdater control (wyDay.Controls, AutomaticUpdater.dll), which asks an
// update service for a new version and closes the program to install it. Neither the package nor an
// update service can be had here: a check always reports that no update could be found, and the
// program is never closed for an install (ClosingForInstall stays false).
using System;
using System.Windows.Forms;

namespace wyDay.Controls
{
    public delegate void FailHandler(object sender, FailArgs e);

    public class FailArgs : EventArgs
    {
        public string ErrorTitle { get; set; }

        public string ErrorMessage { get; set; }
    }

    public class AutomaticUpdater : Control
    {
        public Form ContainerForm { get; set; }

        public bool ClosingForInstall
        {
            get { return false; }
        }

        public event FailHandler CheckingFailed;

        public bool ForceCheckForUpdate(bool recheck)
        {
            if (this.CheckingFailed != null)
            {
                this.CheckingFailed(this, new FailArgs { ErrorTitle = "Check for updates", ErrorMessage = "No update service could be reached, so no update could be found." });
            }
            return true;
        }
    }
}
