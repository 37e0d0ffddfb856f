// Stand-in for the ABP package Volo.Abp.Settings: a setting's value is read from the
// configuration key Settings:{name}.
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Settings;

public interface ISettingProvider
{
    Task<string> GetOrNullAsync(string name);
}

public class ConfigurationSettingProvider : ISettingProvider, ITransientDependency
{
    private readonly IConfiguration _configuration;

    public ConfigurationSettingProvider(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    public Task<string> GetOrNullAsync(string name)
    {
        return Task.FromResult(_configuration["Settings:" + name]);
    }
}
