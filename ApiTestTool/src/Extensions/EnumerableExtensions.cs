/*
 * Copies any sequence, in order, into a new ObservableCollection for data binding.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ApiTestTool.Extensions
{
    public static class EnumerableExtensions
    {
        public static ObservableCollection<T> ToObserable<T>(this IEnumerable<T> items)
        {
            return new ObservableCollection<T>(items);
        }
    }
}
