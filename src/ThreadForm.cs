/*
 * Dockable pane with a browser view under update, scroll and auto-reload buttons.
 */
using System.Windows.Forms;

namespace Bridarex
{
    public partial class ThreadForm : DockBase
    {
        public ThreadForm()
        {
            InitializeComponent();
        }
    }
}
