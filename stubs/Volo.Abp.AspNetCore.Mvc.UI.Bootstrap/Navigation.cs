// Stand-in for the ABP package Volo.Abp.UI.Navigation (menus, their contributors and the menu
// manager). Permissions are the sign-in stand-in: a name listed under Permissions:Granted in the
// configuration is granted.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.UI.Navigation;

public interface IMenuContributor
{
    Task ConfigureMenuAsync(MenuConfigurationContext context);
}

public interface IMenuManager
{
    Task<ApplicationMenu> GetAsync(string name);
}

public class AbpNavigationOptions
{
    public List<IMenuContributor> MenuContributors { get; } = new();
}

public class MenuConfigurationContext
{
    public ApplicationMenu Menu { get; }

    public IServiceProvider ServiceProvider { get; }

    public MenuConfigurationContext(ApplicationMenu menu, IServiceProvider serviceProvider)
    {
        Menu = menu;
        ServiceProvider = serviceProvider;
    }

    public IStringLocalizer GetLocalizer<T>()
    {
        return ServiceProvider.GetRequiredService<IStringLocalizer<T>>();
    }

    public Task<bool> IsGrantedAsync(string policyName)
    {
        var granted = ServiceProvider.GetRequiredService<IConfiguration>().GetSection("Permissions:Granted").GetChildren();
        return Task.FromResult(granted.Any(permission => permission.Value == policyName));
    }
}

public class ApplicationMenu
{
    public string Name { get; }

    public List<ApplicationMenuItem> Items { get; } = new();

    public ApplicationMenu(string name)
    {
        Name = name;
    }

    public ApplicationMenu AddItem(ApplicationMenuItem menuItem)
    {
        Items.Add(menuItem);
        return this;
    }

    /// <summary>
    /// The Administration item, added the first time it is asked for.
    /// </summary>
    public ApplicationMenuItem GetAdministration()
    {
        var administration = Items.FirstOrDefault(item => item.Name == "Administration");
        if (administration == null)
        {
            administration = new ApplicationMenuItem("Administration", "Administration", order: int.MaxValue);
            AddItem(administration);
        }
        return administration;
    }
}

public class ApplicationMenuItem
{
    public string Name { get; }

    public string DisplayName { get; }

    public string Url { get; }

    public int Order { get; }

    public List<ApplicationMenuItem> Items { get; } = new();

    /// <summary>
    /// ABP throws on a blank name or display name, but this accepts any; ABP's icon, target and
    /// permission parameters are absent here.
    /// </summary>
    public ApplicationMenuItem(string name, string displayName, string url = null, int order = 1000)
    {
        Name = name;
        DisplayName = displayName;
        Url = url;
        Order = order;
    }

    public ApplicationMenuItem AddItem(ApplicationMenuItem menuItem)
    {
        Items.Add(menuItem);
        return this;
    }
}

public class MenuManager : IMenuManager, ITransientDependency
{
    private readonly AbpNavigationOptions _options;
    private readonly IServiceProvider _serviceProvider;

    public MenuManager(IOptions<AbpNavigationOptions> options, IServiceProvider serviceProvider)
    {
        _options = options.Value;
        _serviceProvider = serviceProvider;
    }

    public async Task<ApplicationMenu> GetAsync(string name)
    {
        var menu = new ApplicationMenu(name);
        var context = new MenuConfigurationContext(menu, _serviceProvider);
        foreach (var contributor in _options.MenuContributors)
        {
            // Items stay in the order contributors added them, where ABP's menu manager also sorts
            // them by Order.
            await contributor.ConfigureMenuAsync(context);
        }
        return menu;
    }
}
