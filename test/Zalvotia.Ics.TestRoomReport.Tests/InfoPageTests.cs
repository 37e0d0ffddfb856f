/*
 * Integration tests that drive the info pages over HTTP, each against a fresh TestRoomReportHost,
 * because xUnit builds a new class instance for every test. Forms go to the create and edit modal
 * pages as name/value pairs, and stored rows are read back through the JSON list endpoints.
 * SaveAsync expects the 204 of a successful save, and IdOfAsync picks a row's id out of a list by
 * its exact name. The later tests create rows and then chain edits on the ids they read back, so
 * steps within a test depend on one another but tests do not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Zalvotia.Ics.TestRoomReport.Tests;

/// <summary>
/// Report types, test types and test bases as the browser drives them: the modal pages post their
/// forms, the page scripts read the JSON lists.
/// </summary>
public class InfoPageTests : IDisposable
{
    /// <summary>
    /// Prefix of the info page routes; modal paths such as TestRoomReportType/CreateModal are
    /// appended to it.
    /// </summary>
    private const string Pages = "/TestRoomReport/Infos/";

    /// <summary>
    /// Disposed in Dispose, which xUnit calls after each test, so no stored rows outlive a test.
    /// </summary>
    private readonly TestRoomReportHost _host = new();
    private readonly HttpClient _client;

    public InfoPageTests()
    {
        _client = _host.CreateClient();
    }

    public void Dispose()
    {
        _host.Dispose();
    }

    /// <summary>
    /// Opens the modal page and posts the fields, given as name and value in turn.
    /// </summary>
    private Task<HttpResponseMessage> PostAsync(string modal, params string[] fields)
    {
        // Chunk(2) turns "ViewModel.Name", "Steel", "ViewModel.Code", "GJ" into two name/value
        // pairs; an odd count leaves a last chunk of one, whose f[1] throws
        // IndexOutOfRangeException.
        return _client.PostFormAsync(Pages + modal, fields.Chunk(2).Select(f => new KeyValuePair<string, string>(f[0], f[1])));
    }

    /// <summary>
    /// Posts as <see cref="PostAsync"/> and expects the 204 that closes the dialog.
    /// </summary>
    private async Task SaveAsync(string modal, params string[] fields)
    {
        var response = await PostAsync(modal, fields);
        // The response body is the assertion message, so a failed save shows the validation text
        // the page answered with.
        Assert.True(response.StatusCode == HttpStatusCode.NoContent, await response.Content.ReadAsStringAsync());
    }

    private async Task<JsonElement[]> ListAsync(string list, string query = "")
    {
        // MaxResultCount=1000 asks for more rows than any test stores; an extra query must begin
        // with & because it is appended after that parameter, as in "&Name=mix".
        var result = await _client.GetFromJsonAsync<JsonElement>($"/api/test-room-report/{list}?MaxResultCount=1000{query}");
        // Only the items array of the paged result is kept; totalCount is not read.
        return result.GetProperty("items").EnumerateArray().ToArray();
    }

    private static string Text(JsonElement item, string name)
    {
        // ToString on a JsonElement gives a string's text without quotes and a number's raw text,
        // which is why orderNum compares as "3".
        return item.GetProperty(name).ToString();
    }

    private async Task<string> IdOfAsync(string list, string name)
    {
        // Single throws if no row, or more than one row, has exactly that name.
        return Text((await ListAsync(list)).Single(i => Text(i, "name") == name), "id");
    }

    /// <summary>
    /// Each case names a page and one field of its filter form that the page must render.
    /// </summary>
    [Theory]
    [InlineData("TestRoomReportType", "TestRoomReportTypeFilter.Name")]
    [InlineData("TestRoomReportTestType", "TestRoomReportTestTypeFilter.Name")]
    [InlineData("TestRoomReportTestBase", "TestRoomReportTestBaseFilter.ReportTypeId")]
    public async Task List_page_with_its_filter_script_and_create_modal_renders(string page, string filterField)
    {
        var index = await _client.GetAsync(Pages + page);
        var html = await index.Content.ReadAsStringAsync();

        Assert.Equal(HttpStatusCode.OK, index.StatusCode);
        Assert.Contains($"<form id=\"{page}FilterForm\"", html);
        Assert.Contains($"name=\"{filterField}\"", html);
        Assert.Contains($"<table id=\"{page}Table\"", html);
        Assert.Contains("<script src=\"/Pages/TestRoomReport/Infos/index.js\"></script>", html);
        // The script must also be served, not only referenced.
        Assert.Equal(HttpStatusCode.OK, (await _client.GetAsync("/Pages/TestRoomReport/Infos/index.js")).StatusCode);

        var modal = await _client.GetStringAsync(Pages + page + "/CreateModal");
        // The modal answers a fragment for the dialog, not a whole page with its layout.
        Assert.DoesNotContain("<html", modal);
        Assert.Contains("<form method=\"post\">", modal);
        // The remark is a three-row textarea under the ViewModel prefix; the dot of the posted
        // name becomes an underscore in the id.
        Assert.Contains("<textarea class=\"form-control\" rows=\"3\" id=\"ViewModel_Remark\" name=\"ViewModel.Remark\">", modal);
        Assert.Contains("<label class=\"form-label\" for=\"ViewModel_Name\">Name</label>", modal);
        Assert.Contains("data-bs-dismiss=\"modal\"", modal);
    }

    [Fact]
    public async Task Report_types_are_created_edited_listed_by_order_and_filtered_by_name()
    {
        // Concrete is created first but with OrderNum 2, so Steel (1) coming first below can only
        // come from OrderNum.
        await SaveAsync("TestRoomReportType/CreateModal", "ViewModel.Name", "Concrete", "ViewModel.Code", "HNT", "ViewModel.OrderNum", "2");
        await SaveAsync("TestRoomReportType/CreateModal", "ViewModel.Name", "Steel", "ViewModel.Code", "GJ", "ViewModel.OrderNum", "1", "ViewModel.Remark", "bars");
        Assert.Equal(["Steel", "Concrete"], (await ListAsync("report-types")).Select(i => Text(i, "name")));

        var id = await IdOfAsync("report-types", "Concrete");
        var modal = $"TestRoomReportType/EditModal?id={id}";
        var edit = await _client.GetStringAsync(Pages + modal);
        // The edit modal carries the id in a field posted as Id, outside the ViewModel prefix.
        Assert.Contains($"name=\"Id\" value=\"{id}\"", edit);
        Assert.Contains("name=\"ViewModel.Code\" value=\"HNT\"", edit);
        // Every field changes at once, so the check below shows that each one was saved.
        await SaveAsync(modal, "Id", id, "ViewModel.Name", "Concrete mix", "ViewModel.Code", "JXLJCLBG", "ViewModel.OrderNum", "3", "ViewModel.Remark", "cement");

        // The Name filter matches a part of the name: "mix" finds "Concrete mix" and not Steel.
        var found = Assert.Single(await ListAsync("report-types", "&Name=mix"));
        Assert.Equal([id, "Concrete mix", "JXLJCLBG", "3", "cement"], new[] { "id", "name", "code", "orderNum", "remark" }.Select(p => Text(found, p)));
        // Still two rows, so the edit updated Concrete instead of adding a row.
        Assert.Equal(2, (await ListAsync("report-types")).Length);
    }

    [Fact]
    public async Task Test_types_are_created_edited_listed_by_order_and_filtered_by_name()
    {
        // Only name and order are posted here; Compression gets 2 and Tension 1, so the list order
        // checks OrderNum.
        await SaveAsync("TestRoomReportTestType/CreateModal", "ViewModel.Name", "Compression", "ViewModel.OrderNum", "2");
        await SaveAsync("TestRoomReportTestType/CreateModal", "ViewModel.Name", "Tension", "ViewModel.OrderNum", "1");
        Assert.Equal(["Tension", "Compression"], (await ListAsync("test-types")).Select(i => Text(i, "name")));

        var id = await IdOfAsync("test-types", "Tension");
        var modal = $"TestRoomReportTestType/EditModal?id={id}";
        Assert.Contains("name=\"ViewModel.Name\" value=\"Tension\"", await _client.GetStringAsync(Pages + modal));
        // OrderNum 5 moves the renamed type after Compression (2), as the last assertion checks.
        await SaveAsync(modal, "Id", id, "ViewModel.Name", "Tension at 20 C", "ViewModel.OrderNum", "5", "ViewModel.Remark", "bars");

        var found = Assert.Single(await ListAsync("test-types", "&Name=20 C"));
        Assert.Equal([id, "Tension at 20 C", "5", "bars"], new[] { "id", "name", "orderNum", "remark" }.Select(p => Text(found, p)));
        Assert.Equal(["Compression", "Tension at 20 C"], (await ListAsync("test-types")).Select(i => Text(i, "name")));
    }

    [Theory]
    [InlineData("TestRoomReportType", "report-types")]
    [InlineData("TestRoomReportTestType", "test-types")]
    public async Task Saving_without_a_name_answers_400_and_stores_nothing(string page, string list)
    {
        // An empty name fails Required, so the page answers 400 with the validation message
        // instead of saving.
        var response = await PostAsync(page + "/CreateModal", "ViewModel.Name", "", "ViewModel.Code", "HNT", "ViewModel.OrderNum", "1");

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("The Name field is required.", await response.Content.ReadAsStringAsync());
        // The host is fresh, so an empty list means the rejected post added nothing.
        Assert.Empty(await ListAsync(list));
    }

    [Fact]
    public async Task Test_bases_are_created_under_a_category_listed_by_category_and_keep_it_when_edited()
    {
        await SaveAsync("TestRoomReportType/CreateModal", "ViewModel.Name", "Concrete", "ViewModel.Code", "HNT", "ViewModel.OrderNum", "1");
        await SaveAsync("TestRoomReportType/CreateModal", "ViewModel.Name", "Steel", "ViewModel.Code", "GJ", "ViewModel.OrderNum", "2");
        var concrete = await IdOfAsync("report-types", "Concrete");
        var steel = await IdOfAsync("report-types", "Steel");
        // The category select of the create modal offers each category with its id as the value
        // and its name as the text.
        Assert.Contains($"<option value=\"{steel}\">Steel</option>", await _client.GetStringAsync(Pages + "TestRoomReportTestBase/CreateModal"));

        // GB 175 is created first but with OrderNum 2, so the order under Concrete checked below
        // comes from OrderNum.
        await SaveAsync("TestRoomReportTestBase/CreateModal", "ViewModel.ReportTypeId", concrete, "ViewModel.Name", "GB 175", "ViewModel.OrderNum", "2");
        await SaveAsync("TestRoomReportTestBase/CreateModal", "ViewModel.ReportTypeId", concrete, "ViewModel.Name", "GB/T 50081", "ViewModel.OrderNum", "1");
        await SaveAsync("TestRoomReportTestBase/CreateModal", "ViewModel.ReportTypeId", steel, "ViewModel.Name", "GB 1499", "ViewModel.OrderNum", "1");
        // The blank first option of the category select leaves ReportTypeId unbound.
        var blank = await PostAsync("TestRoomReportTestBase/CreateModal", "ViewModel.ReportTypeId", "", "ViewModel.Name", "GB 50204", "ViewModel.OrderNum", "1");
        Assert.Equal(HttpStatusCode.BadRequest, blank.StatusCode);
        // Three: the rejected post with a blank category stored nothing.
        Assert.Equal(3, (await ListAsync("test-bases")).Length);

        // ReportTypeId narrows the list to one category, and each row also carries its category's
        // name as reportTypeName.
        var underConcrete = await ListAsync("test-bases", $"&ReportTypeId={concrete}");
        Assert.Equal(["GB/T 50081", "GB 175"], underConcrete.Select(i => Text(i, "name")));
        Assert.All(underConcrete, i => Assert.Equal("Concrete", Text(i, "reportTypeName")));
        // Both filters apply together: the category, and a part of the name.
        Assert.Equal("GB 1499", Text(Assert.Single(await ListAsync("test-bases", $"&ReportTypeId={steel}&Name=GB")), "name"));

        var id = await IdOfAsync("test-bases", "GB 175");
        var modal = $"TestRoomReportTestBase/EditModal?id={id}";
        // On edit the category is shown as a read-only text box holding its name.
        Assert.Contains("readonly type=\"text\" id=\"ViewModel_ReportTypeName\" name=\"ViewModel.ReportTypeName\" value=\"Concrete\"", await _client.GetStringAsync(Pages + modal));
        // Only ReportTypeName is posted back, with no ReportTypeId, yet the check below finds the
        // base still under Concrete.
        await SaveAsync(modal, "Id", id, "ViewModel.ReportTypeName", "Concrete", "ViewModel.Name", "GB 175-2023", "ViewModel.OrderNum", "3", "ViewModel.Remark", "cement");

        var edited = Assert.Single(await ListAsync("test-bases", $"&ReportTypeId={concrete}&Name=2023"));
        Assert.Equal([id, concrete, "Concrete", "3", "cement"], new[] { "id", "reportTypeId", "reportTypeName", "orderNum", "remark" }.Select(p => Text(edited, p)));
        // Steel still has its one base, so the edit moved nothing between categories.
        Assert.Single(await ListAsync("test-bases", $"&ReportTypeId={steel}"));
    }
}
