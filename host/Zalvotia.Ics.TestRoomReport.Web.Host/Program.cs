/*
 * Boots the web host for the TestRoomReport module: it registers Razor Pages, controllers and the
 * module's services, builds the app, maps pages, controllers and a root redirect to the record
 * list, then initializes the module and runs.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Ics.TestRoomReport.Web;

var builder = WebApplication.CreateBuilder(args);
// The module's scripts and images are served in every environment, not only in Development.
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorPages();
builder.Services.AddControllers();
// Module services must be added before Build; InitializeAsync runs only after the provider exists.
var application = await builder.Services.AddApplicationAsync<TestRoomReportWebModule>();

var app = builder.Build();
app.UseStaticFiles();
app.UseRouting();
app.MapRazorPages();
app.MapGet("/", () => Results.Redirect("/TestRoomReport/Records/TestRoomReportRecord"));
app.MapControllers();
await application.InitializeAsync(app.Services);
await app.RunAsync();
