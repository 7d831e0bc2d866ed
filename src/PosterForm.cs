/*
 * Dockable pane for writing a message, with name, mail, sage and preview controls.
 */
using System.Windows.Forms;

namespace Bridarex
{
    public partial class PosterForm : DockBase
    {
        public PosterForm()
        {
            InitializeComponent();
        }
    }
}
