/*
 * Drains an async sequence into a list, awaiting each element in order.
 */
namespace ApiTestTool.Tools.Extensions;

public static class IAsyncEnumerableExtensions
{
    public static async Task<IList<T>> ToList<T>(this IAsyncEnumerable<T> asyncEnumerable)
    {
        List<T> list = new ();

        // The await using disposes the enumerator asynchronously even when MoveNextAsync throws
        // partway through.
        await using var enumerator = asyncEnumerable.GetAsyncEnumerator();

        while (await enumerator.MoveNextAsync())
        {
            var item = enumerator.Current;
            list.Add(item);
        }

        return list;
    }
}
