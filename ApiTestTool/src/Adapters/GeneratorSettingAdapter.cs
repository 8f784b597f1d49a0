/*
 * Converts generator settings between the view model form, which holds values as text, and the
 * stored GeneratorSetting form, which holds typed values. Going to storage, the generator type
 * decides what is copied: Constant parses its one value by data type, Range copies the bounds and,
 * for strings only, the character-class flags, and Select parses every list entry. Going back,
 * nullable fields get defaults, so the view model receives no nulls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ApiTestTool.ViewModels;
using ApiTestTool.ViewModels.GeneratorSettings;
using System.Collections.ObjectModel;
using ApiTestTool.Tools.Generators.Settings;
using ApiTestTool.Tools.Enums;

namespace ApiTestTool.Adapters
{
    public static class GeneratorSettingAdapter
    {
        public static GeneratorSetting Convert(GeneratorSettingViewModel viewModel)
        {
            var setting = new GeneratorSetting
            {
                Id = viewModel.Id,
                Type = viewModel.Type,
                DataType = viewModel.DataType,
                Name = viewModel.Name
            };

            // Generator types not listed here keep only Id, Type, DataType and Name.
            switch (viewModel.Type)
            {
                case GeneratorType.Constant:
                    // The text is parsed by data type. For example, "12" with Integer becomes long
                    // 12 and "true" with Boolean becomes true. Text that does not parse makes the
                    // Parse call throw, and an unlisted data type throws NotSupportedException.
                    setting.Value = viewModel.DataType switch
                    {
                        DataType.Integer => long.Parse(viewModel.Value),
                        DataType.Number => double.Parse(viewModel.Value),
                        DataType.String => viewModel.Value,
                        DataType.Boolean => bool.Parse(viewModel.Value),
                        _ => throw new NotSupportedException(),
                    };
                    break;
                case GeneratorType.Range:
                    setting.Min = viewModel.Min;
                    setting.Max = viewModel.Max;
                    // The character-class flags only apply to generated strings, so they stay
                    // unset for numeric ranges.
                    if (viewModel.DataType == DataType.String) {
                        setting.Decimal = viewModel.Decimal;
                        setting.Special = viewModel.Special;
                        setting.LowerAlphabetic = viewModel.LowerAlphabetic;
                        setting.UpperAplhabetic = viewModel.UpperAplhabetic;
                    }
                    break;
                case GeneratorType.Select:
                    // Entries use the same parsing rules as Constant. One entry that fails to
                    // parse throws and stops the whole conversion.
                    setting.List = new List<dynamic>();
                    foreach (var value in viewModel.List.Select(x => x.Text)) {
                        setting.List.Add(viewModel.DataType switch
                        {
                            DataType.Integer => long.Parse(value),
                            DataType.Number => double.Parse(value),
                            DataType.String => value,
                            DataType.Boolean => bool.Parse(value),
                            _ => throw new NotSupportedException(),
                        });
                    }
                    break;
            }

            return setting;
        }

        public static GeneratorSettingViewModel Convert(GeneratorSetting generatorSetting)
        {
            // Missing values get defaults: Value becomes an empty string, Min and the flags take
            // their type defaults, and Max becomes 1. A setting with no bounds therefore shows a
            // range of 0 to 1.
            var viewModel = new GeneratorSettingViewModel
            {
                Id = generatorSetting.Id,
                Name = generatorSetting.Name,
                DataType = generatorSetting.DataType,
                Type = generatorSetting.Type,
                Value = generatorSetting.Value?.ToString() ?? string.Empty,
                Min = generatorSetting.Min.GetValueOrDefault(),
                Max = generatorSetting.Max ?? 1,
                Decimal = generatorSetting.Decimal.GetValueOrDefault(),
                Special = generatorSetting.Special.GetValueOrDefault(),
                LowerAlphabetic = generatorSetting.LowerAlphabetic.GetValueOrDefault(),
                UpperAplhabetic = generatorSetting.UpperAplhabetic.GetValueOrDefault(),
            };

            // DataTypeFunc reads viewModel.DataType each time it is called, so entries see later
            // changes to the data type. A null List gives an empty collection.
            viewModel.List = new ObservableCollection<TextWrapViewModel>(generatorSetting.List?.Select(x => new TextWrapViewModel
            {
                Text = x.ToString(),
                DataTypeFunc = () => viewModel.DataType
            }) ?? new List<TextWrapViewModel>());

            return viewModel;
        }
    }
}
