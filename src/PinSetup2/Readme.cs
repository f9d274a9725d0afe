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
            // Passes the clicked link text to the shell to open with its registered handler.
            Process.Start(e.LinkText);
        }
    }
}
