using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;
using Zalvotia.Ics.TestRoomReport.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoomReport;

/// <summary>
/// The module's services on SQLite, at the connection string named Default; the schema is
/// created at start when missing.
/// </summary>
public class TestRoomReportApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddLocalization();
        context.Services.AddDbContext<TestRoomReportDbContext>((serviceProvider, options) =>
            options.UseSqlite(serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
    }

    public override async Task OnApplicationInitializationAsync(ApplicationInitializationContext context)
    {
        using var scope = context.ServiceProvider.CreateScope();
        await scope.ServiceProvider.GetRequiredService<TestRoomReportDbContext>().Database.EnsureCreatedAsync();
    }
}
