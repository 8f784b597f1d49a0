/*
 * Wraps one text item whose value is checked against a data type, read through DataTypeFunc at
 * each set and String by default.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Utils;

namespace ApiTestTool.ViewModels;

public class TextWrapViewModel : INotifyPropertyChanged
{
	public Func<DataType> DataTypeFunc { get; init; } = () => DataType.String;

	private string text;

	public string Text
	{
		get => text;
		set
		{
			// A failed parse leaves the previous text in place, yet the change is still raised.
			if (DataTypeUtils.ParseValue(DataTypeFunc(), value, out object data))
				text = data.ToString();

			OnPropertyChanged();
		}
	}


	public event PropertyChangedEventHandler PropertyChanged;

	[NotifyPropertyChangedInvocator]
	protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
