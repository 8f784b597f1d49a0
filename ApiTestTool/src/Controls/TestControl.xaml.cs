/*
 * Sets up the test view by filling its content type combo box with every ContentType enum value.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using ApiTestTool.Tools.Enums;

namespace ApiTestTool.Controls
{
    /// <summary>
    /// Interaction logic for TestControl.xaml
    /// </summary>
    public partial class TestControl : UserControl
    {
        public TestControl()
        {
            InitializeComponent();
            
            foreach (var value in Enum.GetValues(typeof(ContentType)).Cast<ContentType>())
            {
                ContentTypeComboBox.Items.Add(value);
            }
        }
    }
}
