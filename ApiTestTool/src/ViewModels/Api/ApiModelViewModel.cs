using System;

namespace ApiTestTool.ViewModels.Api;

/// <summary>
/// A model takes the endpoint's property selection and setting filter; its Title is its name.
/// </summary>
public class ApiModelViewModel : ApiEndpointViewModel
{
	public Guid Id { get; set; }
	public string Name { get; set; }

	public override string ToString()
	{
		return Name;
	}
}
