using System.Windows.Controls;

namespace ApiTestTool.Controls
{
    /// <summary>
    /// Interaction logic for ScenarioControl.xaml
    /// </summary>
    public partial class ScenarioControl : UserControl
    {
        /// <summary>
        /// Shows only what ScenarioControl.xaml declares.
        /// </summary>
        public ScenarioControl()
        {
            InitializeComponent();
        }
    }
}
