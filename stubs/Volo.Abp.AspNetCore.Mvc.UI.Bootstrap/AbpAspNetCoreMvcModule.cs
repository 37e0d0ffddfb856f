// Stand-in for the module of the ABP package Volo.Abp.AspNetCore.Mvc: it registers this folder's
// services by ABP's conventions and binds posted extra properties (fields named
// ...ExtraProperties[key]) as strings, which ASP.NET's own binder leaves null.
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Volo.Abp.Data;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc;

public class AbpAspNetCoreMvcModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<MvcOptions>(options => options.ModelBinderProviders.Insert(0, new ExtraPropertiesModelBinderProvider()));
    }
}

public class ExtraPropertiesModelBinderProvider : IModelBinderProvider
{
    public IModelBinder GetBinder(ModelBinderProviderContext context)
    {
        return context.Metadata.ModelType == typeof(ExtraPropertyDictionary) ? new ExtraPropertiesModelBinder() : null;
    }
}

public class ExtraPropertiesModelBinder : IModelBinder
{
    public Task BindModelAsync(ModelBindingContext bindingContext)
    {
        // Into the dictionary the model already holds, so that properties set through its
        // accessors stay.
        var properties = bindingContext.Model as ExtraPropertyDictionary ?? new ExtraPropertyDictionary();
        var request = bindingContext.HttpContext.Request;
        if (request.HasFormContentType)
        {
            var prefix = bindingContext.ModelName + "[";
            foreach (var field in request.Form)
            {
                if (field.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && field.Key.EndsWith(']'))
                {
                    properties[field.Key[prefix.Length..^1]] = field.Value.ToString();
                }
            }
        }
        bindingContext.Result = ModelBindingResult.Success(properties);
        return Task.CompletedTask;
    }
}
