/*
 * Dockable menu pane: an icon tree view under a hidden tool strip.
 */
using System.Windows.Forms;

namespace Bridarex
{
    public partial class MenuForm : DockBase
    {
        public MenuForm()
        {
            InitializeComponent();
        }
    }
}
