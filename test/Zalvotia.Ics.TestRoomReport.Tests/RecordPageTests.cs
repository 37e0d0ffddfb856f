/*
 * Integration tests of the record pages and the records JSON endpoint, each on a fresh
 * TestRoomReportHost. SeedAsync adds report types, a test type and test bases through the app
 * services, and StoreAsync creates records the same way, so most pages are checked against data
 * not entered through them. The tests read the pages' HTML, post their forms built by Header, and
 * check the stored result through the endpoint. The Guid fields are set only by SeedAsync, so
 * every test awaits it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zalvotia.Ics.TestRoomReport.Infos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;
using Zalvotia.Ics.TestRoomReport.Records;
using Zalvotia.Ics.TestRoomReport.Records.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Tests;

/// <summary>
/// The record pages as a user runs them: open the page, post its form, read the JSON endpoints.
/// </summary>
public class RecordPageTests : IDisposable
{
    private const string Pages = "/TestRoomReport/Records/TestRoomReportRecord/";
    private const string Api = "/api/test-room-report/records";

    private readonly TestRoomReportHost _host = new();
    private readonly HttpClient _client;
    /// <summary>
    /// Ids from SeedAsync: report types _steel and _cement, test type _routine, test bases _tensile
    /// and _bend under Steel tension, and _setting under Cement.
    /// </summary>
    private Guid _steel, _cement, _routine, _tensile, _bend, _setting;

    public RecordPageTests()
    {
        _client = _host.CreateClient();
    }

    public void Dispose() => _host.Dispose();

    /// <summary>
    /// Two report types, a test type, two test bases of the first type and one of the second.
    /// </summary>
    private async Task SeedAsync()
    {
        // The app services are resolved from a scope of their own, as no request scope exists
        // outside a request; the scope ends with the method.
        using var scope = _host.Services.CreateScope();
        var types = scope.ServiceProvider.GetRequiredService<ITestRoomReportTypeAppService>();
        var bases = scope.ServiceProvider.GetRequiredService<ITestRoomReportTestBaseAppService>();
        _steel = (await types.CreateAsync(new CreateUpdateTestRoomReportTypeDto { Name = "Steel tension", Code = "STEEL", OrderNum = 1 })).Id;
        _cement = (await types.CreateAsync(new CreateUpdateTestRoomReportTypeDto { Name = "Cement", Code = "CEMENT", OrderNum = 2 })).Id;
        _routine = (await scope.ServiceProvider.GetRequiredService<ITestRoomReportTestTypeAppService>()
            .CreateAsync(new CreateUpdateTestRoomReportTestTypeDto { Name = "Routine" })).Id;
        _tensile = (await bases.CreateAsync(new CreateTestRoomReportTestBaseDto { ReportTypeId = _steel, Name = "GB/T 228.1", OrderNum = 1 })).Id;
        _bend = (await bases.CreateAsync(new CreateTestRoomReportTestBaseDto { ReportTypeId = _steel, Name = "GB/T 232", OrderNum = 2 })).Id;
        // Filed under Cement, so the create modal for Steel must not offer it.
        _setting = (await bases.CreateAsync(new CreateTestRoomReportTestBaseDto { ReportTypeId = _cement, Name = "GB 175" })).Id;
    }

    /// <summary>
    /// A record with its sample lines, stored through the app service.
    /// </summary>
    private async Task<Guid> StoreAsync(Guid typeId, string number, string sampleName, params string[] sampleNos)
    {
        using var scope = _host.Services.CreateScope();
        // Every record gets test type _routine, test basis _tensile and a fixed entrust date,
        // which the edit modal shows as yyyy-MM-dd. Lines get OrderNum 0, 1 and so on in the order
        // the sample numbers are given, so "A", "B" reads back as 0:A and 1:B.
        return (await scope.ServiceProvider.GetRequiredService<ITestRoomReportRecordAppService>().CreateAsync(new CreateUpdateTestRoomReportRecordDto
        {
            TypeId = typeId, TestTypeId = _routine, ReportNumber = number, SampleName = sampleName, EntrustDate = new DateTime(2024, 5, 1),
            TestingBases = new[] { _tensile },
            Details = sampleNos.Select((no, i) => new CreateUpdateTestRoomReportDetailDto { SampleNo = no, OrderNum = i }).ToList(),
        })).Id;
    }

    /// <summary>
    /// The header form's required fields as posted, ViewModel.X, and more fields by their posted names.
    /// </summary>
    private List<KeyValuePair<string, string>> Header(Guid typeId, string number, params (string Name, string Value)[] more)
    {
        // The three fields each header post needs, under the ViewModel prefix the page binds; the
        // test type is always _routine.
        var fields = new List<KeyValuePair<string, string>>
        {
            new("ViewModel.TypeId", typeId.ToString()), new("ViewModel.TestTypeId", _routine.ToString()), new("ViewModel.ReportNumber", number),
        };
        // Extra fields go by their full posted names, so Id and DetailModel[n] fields fit too, and
        // a name may repeat, as for the multi-select TestingBases.
        fields.AddRange(more.Select(field => new KeyValuePair<string, string>(field.Name, field.Value)));
        return fields;
    }

    private async Task<JsonElement> GetJsonAsync(string url)
    {
        // Parsed into a JsonDocument rather than deserialized, so any field can be read by name.
        return JsonDocument.Parse(await _client.GetStringAsync(url)).RootElement;
    }

    private async Task<string[]> ListAsync(string query)
    {
        var list = await GetJsonAsync($"{Api}?MaxResultCount=1000{query}");
        // Report numbers are sorted, so the checks don't depend on the order the endpoint returns.
        return list.GetProperty("items").EnumerateArray().Select(r => r.GetProperty("reportNumber").GetString()).OrderBy(n => n).ToArray();
    }

    private static string[] Lines(JsonElement record)
    {
        // Each line becomes orderNum:sampleNo, such as 0:A, kept in the endpoint's order, so one
        // comparison checks both numbering and order.
        return record.GetProperty("details").EnumerateArray().Select(d => $"{d.GetProperty("orderNum")}:{d.GetProperty("sampleNo").GetString()}").ToArray();
    }

    [Fact]
    public async Task List_page_has_the_filters_new_buttons_and_script_and_the_endpoint_filters_by_type_and_text()
    {
        await SeedAsync();
        await StoreAsync(_steel, "S-1", "Rebar");
        await StoreAsync(_steel, "S-2", "Wire rod");
        // Both Steel records and the Cement one; "Rebar" and "Rebar cement" share the text that
        // the SampleName filter looks for below.
        await StoreAsync(_cement, "C-1", "Rebar cement");

        var page = await _client.GetStringAsync(Pages);
        // Both select filters start with an empty option, which means no filter on that field.
        Assert.Contains("name=\"TestRoomReportRecordFilter.TypeId\"><option value=\"\"></option>", page);
        Assert.Contains("name=\"TestRoomReportRecordFilter.TestTypeId\"><option value=\"\"></option>", page);
        Assert.Contains($"<option value=\"{_routine}\">Routine</option>", page);
        foreach (var name in new[] { "ReportNumber", "SampleName", "ProjectName", "EntrustCompany", "ConstructionCompany" })
        {
            Assert.Contains($"name=\"TestRoomReportRecordFilter.{name}\"", page);
        }
        // One New button per report type, carrying the type's id in data-type-id.
        Assert.Contains($"data-type-id=\"{_steel}\">New: Steel tension</button>", page);
        Assert.Contains($"data-type-id=\"{_cement}\">New: Cement</button>", page);
        Assert.Contains("<script src=\"/Pages/TestRoomReport/Records/TestRoomReportRecord/index.js\"></script>", page);
        Assert.Equal(HttpStatusCode.OK, (await _client.GetAsync("/Pages/TestRoomReport/Records/TestRoomReportRecord/index.js")).StatusCode);

        Assert.Equal(new[] { "C-1", "S-1", "S-2" }, await ListAsync(""));
        Assert.Equal(new[] { "S-1", "S-2" }, await ListAsync($"&TypeId={_steel}"));
        // SampleName matches a part of the name, so Rebar finds C-1 and S-1 across both types.
        Assert.Equal(new[] { "C-1", "S-1" }, await ListAsync("&SampleName=Rebar"));
    }

    [Fact]
    public async Task Create_modal_shows_the_type_and_its_test_bases_and_stores_the_record_under_it()
    {
        await SeedAsync();
        // The type comes from the query string; the modal shows its name and carries its id in a
        // hidden, required field.
        var modal = await _client.GetStringAsync($"{Pages}CreateModal?typeId={_steel}");
        Assert.Contains("New test report: Steel tension", modal);
        Assert.Contains($"type=\"hidden\" data-val=\"true\" data-val-required=\"The Report type field is required.\" id=\"ViewModel_TypeId\" name=\"ViewModel.TypeId\" value=\"{_steel}\"", modal);
        Assert.Contains("name=\"ViewModel.TestTypeId\"><option value=\"\"></option>", modal);
        // _tensile is the first option of the Steel bases, and Cement's _setting must not appear
        // anywhere in the modal.
        Assert.Contains($"multiple=\"multiple\" name=\"ViewModel.TestingBases\"><option value=\"{_tensile}\">GB/T 228.1</option>", modal);
        Assert.DoesNotContain(_setting.ToString(), modal);
        // The entrust date uses abp-date-picker, which renders a label followed by a date input.
        Assert.Contains("<label class=\"form-label\" for=\"ViewModel_EntrustDate\">Entrust date</label><input type=\"date\"", modal);

        // TestingBases is posted once for each chosen basis, and both come back below in the
        // posted order; ReportDate is a plain yyyy-MM-dd value.
        var created = await _client.PostFormAsync($"{Pages}CreateModal?typeId={_steel}", Header(_steel, "S-1",
            ("ViewModel.SampleName", "Rebar"), ("ViewModel.TestingBases", _tensile.ToString()), ("ViewModel.TestingBases", _bend.ToString()), ("ViewModel.ReportDate", "2024-06-02")));
        Assert.Equal(HttpStatusCode.NoContent, created.StatusCode);
        // A Cement record too, which the Steel filter must leave out and the Cement filter must
        // find.
        await _client.PostFormAsync($"{Pages}CreateModal?typeId={_cement}", Header(_cement, "C-1"));

        var record = (await GetJsonAsync($"{Api}?TypeId={_steel}")).GetProperty("items").EnumerateArray().Single();
        Assert.Equal("S-1", record.GetProperty("reportNumber").GetString());
        Assert.Equal("Rebar", record.GetProperty("sampleName").GetString());
        Assert.Equal(new[] { _tensile, _bend }, record.GetProperty("testingBases").EnumerateArray().Select(b => b.GetGuid()));
        // The posted date comes back with a zero time and no zone.
        Assert.Equal("2024-06-02T00:00:00", record.GetProperty("reportDate").GetString());
        Assert.Equal(new[] { "C-1" }, await ListAsync($"&TypeId={_cement}"));
    }

    [Fact]
    public async Task Create_with_an_empty_report_number_answers_400_and_stores_nothing()
    {
        await SeedAsync();
        // The sample name is filled, so only the report number is missing.
        var answer = await _client.PostFormAsync($"{Pages}CreateModal?typeId={_steel}", Header(_steel, "", ("ViewModel.SampleName", "Rebar")));

        Assert.Equal(HttpStatusCode.BadRequest, answer.StatusCode);
        Assert.Contains("The Report number field is required.", await answer.Content.ReadAsStringAsync());
        // The 400 stored nothing at all.
        Assert.Empty(await ListAsync(""));
    }

    [Fact]
    public async Task Edit_modal_shows_the_stored_header_and_saves_the_header_only()
    {
        await SeedAsync();
        var id = await StoreAsync(_steel, "S-1", "Rebar", "A", "B");
        // The record that is not edited, checked at the end to be unchanged.
        var other = await StoreAsync(_steel, "S-2", "Wire rod");

        var modal = await _client.GetStringAsync($"{Pages}EditModal?id={id}");
        // Id is a hidden field outside the ViewModel prefix and is required by validation.
        Assert.Contains($"type=\"hidden\" data-val=\"true\" data-val-required=\"The Id field is required.\" id=\"Id\" name=\"Id\" value=\"{id}\"", modal);
        Assert.Contains("name=\"ViewModel.ReportNumber\" value=\"S-1\"", modal);
        Assert.Contains("name=\"ViewModel.EntrustDate\" value=\"2024-05-01\"", modal);
        // The stored test type and test basis are shown pre-selected.
        Assert.Contains($"<option selected=\"selected\" value=\"{_routine}\">Routine</option>", modal);
        Assert.Contains($"<option selected=\"selected\" value=\"{_tensile}\">GB/T 228.1</option>", modal);

        var saved = await _client.PostFormAsync($"{Pages}EditModal?id={id}", Header(_steel, "S-1b", ("Id", id.ToString()), ("ViewModel.ProjectName", "Bridge")));
        Assert.Equal(HttpStatusCode.NoContent, saved.StatusCode);

        var record = await GetJsonAsync($"{Api}/{id}");
        Assert.Equal("S-1b", record.GetProperty("reportNumber").GetString());
        Assert.Equal("Bridge", record.GetProperty("projectName").GetString());
        // No DetailModel fields were posted, yet both lines remain, so this modal saves the header
        // only.
        Assert.Equal(new[] { "0:A", "1:B" }, Lines(record));
        // The other record keeps its number, so only the posted id was changed.
        Assert.Equal("S-2", (await GetJsonAsync($"{Api}/{other}")).GetProperty("reportNumber").GetString());
    }

    [Fact]
    public async Task Detail_modal_shows_the_fields_read_only_with_the_sample_lines()
    {
        await SeedAsync();
        var id = await StoreAsync(_steel, "S-1", "Rebar", "A", "B");

        var modal = await _client.GetStringAsync($"{Pages}DetailModal?id={id}");
        Assert.Contains("Detail: Steel tension", modal);
        // The fields sit in a disabled fieldset and there is no submit button, so the modal only
        // shows the record.
        Assert.Contains("<fieldset disabled=\"disabled\">", modal);
        Assert.Contains("name=\"ViewModel.SampleName\" value=\"Rebar\"", modal);
        // Lines are shown numbered from 1, though their stored OrderNum starts at 0.
        Assert.Contains("<tr><td>1</td><td>A</td></tr>", modal);
        Assert.Contains("<tr><td>2</td><td>B</td></tr>", modal);
        Assert.DoesNotContain("type=\"submit\"", modal);
    }

    [Fact]
    public async Task Edit_report_updates_lines_found_by_id_creates_added_ones_and_numbers_them_in_posted_order()
    {
        await SeedAsync();
        var id = await StoreAsync(_steel, "S-1", "Rebar", "A", "B");

        // This modal lists each line under DetailModel[n], with its RecordId and Id in fields of
        // their own.
        var modal = await _client.GetStringAsync($"{Pages}EditReportModal?id={id}");
        Assert.Contains("name=\"DetailModel[0].SampleNo\" value=\"A\"", modal);
        Assert.Contains($"name=\"DetailModel[1].RecordId\" value=\"{id}\"", modal);
        Assert.Contains("id=\"AddDetailLine\"", modal);
        // The hidden Id of each line, in page order, so lineIds[0] belongs to A and lineIds[1] to
        // B; \d matches a single digit, enough for two lines.
        var lineIds = Regex.Matches(modal, "name=\"DetailModel\\[\\d\\].Id\" value=\"([^\"]+)\"").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(2, lineIds.Length);

        // B stays, a line is added, and A is moved last and renamed to B as well.
        var saved = await _client.PostFormAsync($"{Pages}EditReportModal?id={id}", Header(_steel, "S-1b", ("Id", id.ToString()),
            ("DetailModel[0].SampleNo", "B"), ("DetailModel[0].RecordId", id.ToString()), ("DetailModel[0].Id", lineIds[1]),
            ("DetailModel[1].SampleNo", "C"), ("DetailModel[1].RecordId", id.ToString()), ("DetailModel[1].Id", ""),
            ("DetailModel[2].SampleNo", "B"), ("DetailModel[2].RecordId", id.ToString()), ("DetailModel[2].Id", lineIds[0])));
        Assert.Equal(HttpStatusCode.NoContent, saved.StatusCode);

        var record = await GetJsonAsync($"{Api}/{id}");
        Assert.Equal("S-1b", record.GetProperty("reportNumber").GetString());
        // The lines are renumbered 0, 1, 2 in posted order, whatever order they had before.
        Assert.Equal(new[] { "0:B", "1:C", "2:B" }, Lines(record));
        // The third line keeps A's id although its sample number is now B, so a posted line is
        // matched to a stored one by Id; the line posted with a blank Id became a new line.
        Assert.Equal(lineIds[0], record.GetProperty("details")[2].GetProperty("id").GetString());
    }

    [Fact]
    public async Task Print_preview_page_loads_its_script_which_reads_the_record_by_id_with_type_and_lines()
    {
        await SeedAsync();
        var id = await StoreAsync(_cement, "C-1", "Cement 42.5", "A", "B");
        // A second Cement record, so reading by id must pick out C-1.
        await StoreAsync(_cement, "C-2", "Cement 52.5");

        var page = await _client.GetStringAsync($"{Pages}PrintPreview?id={id}");
        // The page renders only the record id and empty data-field cells; the record's values come
        // from the JSON endpoint read below.
        Assert.Contains($"<div id=\"Report\" data-id=\"{id}\">", page);
        Assert.Contains("<th>Report number</th><td data-field=\"ReportNumber\"></td>", page);
        Assert.Contains("<script src=\"/Pages/TestRoomReport/Records/TestRoomReportRecord/printPreview.js\"></script>", page);
        Assert.DoesNotContain("MainMenu", page);

        var record = await GetJsonAsync($"{Api}/{id}");
        // The single-record JSON nests the report type, here Cement, under reportType.
        Assert.Equal("Cement", record.GetProperty("reportType").GetProperty("name").GetString());
        Assert.Equal("Cement 42.5", record.GetProperty("sampleName").GetString());
        Assert.Equal(new[] { "0:A", "1:B" }, Lines(record));
    }
}
