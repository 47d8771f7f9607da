using System.Windows.Controls;

namespace RaldeDex
{
    /// <summary>
    /// One recognised person on the presentation screen: the face seen live beside the matched
    /// target image, with name and country flag, filled by GM_StylePresentationClassic.ShowLive.
    /// </summary>
    public partial class UC_GM_Presentation : UserControl
    {
        public UC_GM_Presentation()
        {
            InitializeComponent();
        }
    }
}
