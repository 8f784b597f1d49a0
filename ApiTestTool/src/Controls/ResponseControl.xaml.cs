using System.Windows.Controls;

namespace ApiTestTool.Controls
{
    /// <summary>
    /// Interaction logic for ResponseControl.xaml
    /// </summary>
    public partial class ResponseControl : UserControl
    {
        /// <summary>
        /// Shows only what ResponseControl.xaml declares.
        /// </summary>
        public ResponseControl()
        {
            InitializeComponent();
        }
    }
}
