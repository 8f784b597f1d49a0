/*
 * Plain name and value pair, with no change notifications.
 */
namespace ApiTestTool.ViewModels;

public class HeaderViewModel
{
	public string Name { get; set; }
	public string Value { get; set; }
}
