using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace PinSetup2
{
    public partial class Readme : Form
    {
        public Readme()
        {
            InitializeComponent();
        }

        private void OnUserGuideLinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Passes the clicked link text to the shell to open with its registered handler;
            // under Mono on Unix shell execute never runs xdg-open, so the link goes to it directly.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", e.LinkText);
            }
            else
            {
                Process.Start(e.LinkText);
            }
        }
    }
}
