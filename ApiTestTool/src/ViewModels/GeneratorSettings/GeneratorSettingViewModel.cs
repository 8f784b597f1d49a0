/*
 * Holds one value-generator setting: its generator type, data type, name, a fixed value, numeric
 * bounds, a list of items and character-class flags. Name, DataType and Type each also raise a
 * change for Text, the label built from those three. The shared None instance, whose Id is
 * Guid.Empty, shows as "No setting" instead.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Extensions;
using ApiTestTool.Tools.Utils;

namespace ApiTestTool.ViewModels.GeneratorSettings;

public class GeneratorSettingViewModel : INotifyPropertyChanged
{
	private DataType dataType;

	private string name;

	private GeneratorType type;

	private string value;

	public Guid Id { get; set; } = Guid.NewGuid();


	public GeneratorType Type
	{
		get => type;
		set
		{
			type = value;
			OnPropertyChanged();
			OnPropertyChanged(nameof(Text));
		}
	}


	public DataType DataType
	{
		get => dataType;
		set
		{
			dataType = value;
			OnPropertyChanged();
			OnPropertyChanged(nameof(Text));
		}
	}


	public string Name
	{
		get => name;
		set
		{
			name = value;
			OnPropertyChanged();
			OnPropertyChanged(nameof(Text));
		}
	}


	public string Value
	{
		get => value;
		set
		{
			// The input is kept only if DataTypeUtils.ParseValue accepts it for the current
			// DataType, and it is stored as the parsed object's string form. Otherwise the old
			// value stays, and the change is raised either way so bound controls show what is
			// kept.
			if (DataTypeUtils.ParseValue(DataType, value, out object data))
				this.value = data.ToString();

			OnPropertyChanged();
		}
	}


	public long Min { get; set; }
	public long Max { get; set; }

	public ObservableCollection<TextWrapViewModel> List { get; set; } = new();
	public TextWrapViewModel SelectedItem { get; set; }


	public bool LowerAlphabetic { get; set; }

	public bool UpperAplhabetic { get; set; }

	public bool Decimal { get; set; }
	public bool Special { get; set; }

	public event PropertyChangedEventHandler PropertyChanged;

	protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	public string Text => Id == Guid.Empty ? "No setting" : $"{Name} - {DataType} {Type}";

	public override string ToString()
	{
		return Text;
	}

	public bool CanEditDataType { get; set; } = true;

	public static GeneratorSettingViewModel None = new() { Id = Guid.Empty };
}
