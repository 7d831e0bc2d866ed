/*
 * Dockable pane showing rows in a grid with a read-only State image column.
 */
using System.Windows.Forms;

namespace Bridarex
{
    public partial class SubjectForm : DockBase
    {
        public SubjectForm() {
            InitializeComponent();
        }
    }
}
