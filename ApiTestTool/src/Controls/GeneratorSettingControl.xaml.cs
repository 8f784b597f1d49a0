/*
 * Code-behind for editing one generator setting. The constructor fills the data type and generator
 * type combo boxes from their enums. The click handlers add, remove or clear the value entries in
 * the setting's List, or load them from a text file. All handlers act on the
 * GeneratorSettingViewModel taken from DataContext, which must be set before any button is used.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Utils;
using ApiTestTool.ViewModels;
using ApiTestTool.ViewModels.GeneratorSettings;

namespace ApiTestTool.Controls
{
    /// <summary>
    /// Interaction logic for GeneratorSettingControl.xaml
    /// </summary>
    public partial class GeneratorSettingControl : UserControl
    {
        public GeneratorSettingControl()
        {
            InitializeComponent();
            
            // Unknown, Object and Array are left out, so the user can only choose a data type that a
            // single generated value can hold.
            foreach (var value in Enum.GetValues(typeof(DataType)).Cast<DataType>())
            {
                switch (value)
                {
                    case DataType.Unknown:
                    case DataType.Object:
                    case DataType.Array:
                        break;
                    default:
                        DataTypeComboBox.Items.Add(value);
                        break;
                }
            }
            
            foreach (var value in Enum.GetValues(typeof(GeneratorType)).Cast<GeneratorType>())
            {
                GeneratorTypeComboBox.Items.Add(value);
            }
        }

        /// <summary>
        /// This is a direct cast, so a DataContext of another type throws InvalidCastException
        /// rather than yielding null.
        /// </summary>
        private GeneratorSettingViewModel ViewModel
        {
            get => (GeneratorSettingViewModel)DataContext;
            set => DataContext = value;
        }

        private void AddSelect_OnClick(object sender, RoutedEventArgs e)
        {
            // The new entry reads the data type of its own setting through a delegate, so it follows
            // later changes to that data type instead of keeping the one current when it was added.
            var viewModel = ViewModel;
            ViewModel.List.Add(new TextWrapViewModel
            {
                DataTypeFunc = () => viewModel.DataType,
                Text = DataTypeUtils.GetDefaultValue(ViewModel.DataType),
            });
        }

        private void DeleteSelect_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.List.Remove(ViewModel.SelectedItem);
        }

        private void ClearSelect_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.List.Clear();
        }

        private void LoadFromFileSelect_OnClick(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = "Text file (*.txt)|*.txt|All files (*.*)|*.*";
            if (openFileDialog.ShowDialog() != true)
            {
                return;
            }

            var allValues = System.IO.File.ReadAllLines(openFileDialog.FileName);
            // Starting at -1 for an empty file keeps the warning below from showing. For a file of
            // three lines where none parse, count stays 0 and the warning appears, while one
            // parsing line lifts it to 1.
            var count = allValues.Length == 0 ? -1 : 0;
            var viewModel = ViewModel;
            foreach (var value in allValues)
            {
                // Lines that fail to parse as the current data type are skipped silently. Only
                // lines that parse are added, and they keep their original text.
                if (DataTypeUtils.ParseValue(ViewModel.DataType, value, out _))
                {
                    ViewModel.List.Add(new TextWrapViewModel
                    {
                        DataTypeFunc = () => viewModel.DataType,
                        Text = value,
                    });
                    count++;
                }
            }

            if (count == 0)
            {
                MessageBox.Show("Seems to be unsuported values for this data type");
            }
        }
    }
}
