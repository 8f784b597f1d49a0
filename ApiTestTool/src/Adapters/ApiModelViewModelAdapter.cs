/*
 * Turns API models and endpoints into editable view-model trees, and later writes the user's
 * chosen generator setting ids back onto the same model objects. Convert and ConvertChildren
 * recurse through nested Properties dictionaries, copying each model Id onto its view model. The
 * Combinate methods walk the model tree and find each view model again by that Id. Endpoints keep
 * parameters and body apart, so EndpointProperties merges them into one dictionary that both
 * directions use.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ApiTestTool.Extensions;
using ApiTestTool.Tools.Models.Api;
using ApiTestTool.ViewModels.Api;
using ApiTestTool.ViewModels.GeneratorSettings;


namespace ApiTestTool.Adapters
{
    public static class ApiModelViewModelAdapter
    {
        /// <summary>
        /// A null Properties dictionary gives an empty collection, so the view model never holds a
        /// null list. The settings list is assigned as the same list instance the caller passed in.
        /// </summary>
        public static ApiModelViewModel Convert(ApiModel apiModel, IList<GeneratorSettingViewModel> generatorSettingViewModels)
        {
            return new ApiModelViewModel
            {
                Id = apiModel.Id,
                Name = apiModel.Name,
                Properties = apiModel.Properties != null ? ConvertChildren(apiModel.Properties, generatorSettingViewModels) : new(),
                Settings = generatorSettingViewModels,
            };
        }

        public static ApiModelPropertyViewModel Convert(string name, ApiModelProperty apiModelProperty, IList<GeneratorSettingViewModel> generatorSettingViewModels)
        {
            // A property whose GeneratorSettingId is null or matches no setting falls back to
            // GeneratorSettingViewModel.None below.
            var setting = generatorSettingViewModels.FirstOrDefault(setting => setting.Id == apiModelProperty.GeneratorSettingId);

            return new ApiModelPropertyViewModel
            {
                Id = apiModelProperty.Id,
                Name = name,
                DataType = apiModelProperty.Type,
                Properties = apiModelProperty.Properties != null ? ConvertChildren(apiModelProperty.Properties, generatorSettingViewModels) : new(),
                Setting = setting ?? GeneratorSettingViewModel.None,
            };
        }

        public static ApiEndpointViewModel Convert(ApiEndpoint apiEndpoint, IList<GeneratorSettingViewModel> generatorSettingViewModels)
        {
            return new ApiEndpointViewModel
            {
                Method = apiEndpoint.Method,
                Url = apiEndpoint.Url,
                Properties = ConvertChildren(EndpointProperties(apiEndpoint), generatorSettingViewModels),
                Settings = generatorSettingViewModels,
            };
        }

        /// <summary>
        /// Parameters are named by location and name, a pair OpenAPI keeps unique; the request body
        /// is named Body.
        /// </summary>
        public static IDictionary<string, ApiModelProperty> EndpointProperties(ApiEndpoint apiEndpoint)
        {
            // ToDictionary throws if two parameters share a location and name. Parameter keys
            // always contain a space, so the plain "Body" key added next cannot collide with them.
            var properties = apiEndpoint.Parameters.ToDictionary(x => $"{x.Locate} {x.Name}", x => x.Model);
            if (apiEndpoint.RequestBody != null)
            {
                properties.Add("Body", apiEndpoint.RequestBody.Object);
            }

            return properties;
        }

        private static ObservableCollection<ApiModelPropertyViewModel> ConvertChildren(IDictionary<string, ApiModelProperty> modelProperties, IList<GeneratorSettingViewModel> generatorSettingViewModels)
        {
            return modelProperties
                .Select(x => Convert(x.Key, x.Value, generatorSettingViewModels))
                .ToObserable();
        }

        public static void Combinate(ApiModelViewModel apiModelViewModel, ApiModel apiModel)
        {
            if (apiModel.Properties == null)
            {
                return;
            }
            
            foreach (var apiModelProperty in apiModel.Properties)
            {
                var propertyViewModel = apiModelViewModel.Properties.FirstOrDefault(x => x.Id == apiModelProperty.Value.Id);
                // Matching is by Id, not by key. An unmatched property, or a setting whose Id is
                // Guid.Empty, leaves GeneratorSettingId null. Recursing with a null view model
                // then clears every descendant too.
                apiModelProperty.Value.GeneratorSettingId = propertyViewModel?.Setting?.Id == Guid.Empty ? null : propertyViewModel?.Setting?.Id; 
                CombinateChildren(propertyViewModel, apiModelProperty.Value);
            }
        }

        /// <summary>
        /// Writes the chosen setting ids back onto the endpoint's parameter models and body object.
        /// </summary>
        public static void Combinate(ApiEndpointViewModel apiEndpointViewModel, ApiEndpoint apiEndpoint)
        {
            // EndpointProperties returns the endpoint's own parameter and body model objects, so
            // ids written into the temporary wrapper's children land on the endpoint itself.
            CombinateChildren(new ApiModelPropertyViewModel { Properties = apiEndpointViewModel.Properties },
                new ApiModelProperty { Properties = EndpointProperties(apiEndpoint) });
        }

        /// <summary>
        /// This is the same per-property step as the model Combinate, one level down. A null
        /// apiModelViewModel makes every lookup null, so it clears the setting ids of the whole
        /// subtree.
        /// </summary>
        public static void CombinateChildren(ApiModelPropertyViewModel? apiModelViewModel, ApiModelProperty apiModel)
        {
            if (apiModel.Properties == null)
            {
                return;
            }
            
            foreach (var apiModelProperty in apiModel.Properties)
            {
                var propertyViewModel = apiModelViewModel?.Properties.FirstOrDefault(x => x.Id == apiModelProperty.Value.Id);
                apiModelProperty.Value.GeneratorSettingId = propertyViewModel?.Setting?.Id == Guid.Empty ? null : propertyViewModel?.Setting?.Id;
                CombinateChildren(propertyViewModel, apiModelProperty.Value);
            }
        }
    }
}
