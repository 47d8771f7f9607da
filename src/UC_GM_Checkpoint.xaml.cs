using System.Windows.Controls;

namespace RaldeDex
{
    /// <summary>
    /// One recognised person on the checkpoint screen: face, name, description, country flag and
    /// status mark, filled by GM_StyleCheckpoint.ShowLive.
    /// </summary>
    public partial class UC_GM_Checkpoint : UserControl
    {
        public UC_GM_Checkpoint()
        {
            InitializeComponent();
        }
    }
}
