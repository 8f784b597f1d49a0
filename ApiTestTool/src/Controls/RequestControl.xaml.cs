/*
 * Code-behind for the request editor. It fills the HTTP method and content type combo boxes from
 * their enums, and lets header buttons add, delete and reorder entries in the Headers collection
 * of the RequestViewModel in DataContext. Each handler returns without change when DataContext is
 * not a RequestViewModel. Every handler except Add also returns without change when no header is
 * selected.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ApiTestTool.Tools.Enums;
using ApiTestTool.ViewModels;

namespace ApiTestTool.Controls
{
    /// <summary>
    /// Interaction logic for RequestControl.xaml
    /// </summary>
    public partial class RequestControl : UserControl
    {
        public RequestControl()
        {
            InitializeComponent();
            
            foreach (var value in Enum.GetValues(typeof(HttpMethod)).Cast<HttpMethod>())
            {
                MethodComboBox.Items.Add(value);
            }
            
            foreach (var value in Enum.GetValues(typeof(ContentType)).Cast<ContentType>())
            {
                ContentTypeComboBox.Items.Add(value);
            }
        }

        private void HeaderUp_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as RequestViewModel;
            if (viewModel == null)
            {
                return;
            }
            
            if (viewModel.SelectedHeader == null)
            {
                return;
            }

            var oldIndex = viewModel.Headers.IndexOf(viewModel.SelectedHeader);
            // An index of -1 (selected header not in the list) or 0 (already first) stops the
            // move.
            if (oldIndex <= 0)
            {
                return;
            }

            // Move changes the position in place, so the collection raises a single move
            // notification instead of a removal and an insertion.
            viewModel.Headers.Move(oldIndex, oldIndex - 1);
        }

        private void HeaderDown_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as RequestViewModel;
            if (viewModel == null)
            {
                return;
            }
            
            if (viewModel.SelectedHeader == null)
            {
                return;
            }

            var oldIndex = viewModel.Headers.IndexOf(viewModel.SelectedHeader);
            // With three headers, a selected index of 2 gives 2 + 1 == Count and cannot move down,
            // while index 1 moves to 2.
            if (oldIndex < 0 || oldIndex + 1 == viewModel.Headers.Count)
            {
                return;
            }

            viewModel.Headers.Move(oldIndex, oldIndex + 1);
        }

        private void HeaderDelete_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as RequestViewModel;
            if (viewModel == null)
            {
                return;
            }

            if (viewModel.SelectedHeader == null)
            {
                return;
            }

            viewModel.Headers.Remove(viewModel.SelectedHeader);
        }

        private void HeaderAdd_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as RequestViewModel;
            if (viewModel == null)
            {
                return;
            }
            
            viewModel.Headers.Add(new HeaderViewModel());
        }
    }
}
