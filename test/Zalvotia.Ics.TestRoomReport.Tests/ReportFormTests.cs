/*
 * Drives the record modals over HTTP against a real host, checking that a report type's Code
 * decides which extra form the modal renders and how its values are saved. CreateRecordAsync seeds
 * a type and a test type through app services and hands the decoded create page to the caller's
 * checks. It then posts the form with those ids and a report number, finds the record by listing
 * that type's records, and fetches it from the JSON API. Each test checks the create page, the
 * stored columns or extraProperties, and the edit pages. xUnit builds a new instance per test, so
 * each test gets its own host.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zalvotia.Ics.TestRoomReport.Infos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Tests;

public class ReportFormTests : IDisposable
{
    /// <summary>
    /// Base path of the record modals; callers append the modal name and its query.
    /// </summary>
    private const string Modals = "/TestRoomReport/Records/TestRoomReportRecord/";

    private readonly TestRoomReportHost _host = new();
    private readonly HttpClient _client;

    public ReportFormTests()
    {
        // The factory's client keeps cookies, which the antiforgery token posted by PostFormAsync
        // needs.
        _client = _host.CreateClient();
    }

    /// <summary>
    /// Disposing the host also deletes its database file.
    /// </summary>
    public void Dispose() => _host.Dispose();

    /// <summary>
    /// Creates a record of a new report type with the given Code through its create modal and
    /// returns the record as the JSON endpoint gives it.
    /// </summary>
    private async Task<JsonElement> CreateRecordAsync(string code, Dictionary<string, string> fields, Action<string> checkCreateModal)
    {
        using var scope = _host.Services.CreateScope();
        var type = await scope.ServiceProvider.GetRequiredService<ITestRoomReportTypeAppService>()
            .CreateAsync(new CreateUpdateTestRoomReportTypeDto { Name = code + " report", Code = code });
        var testType = await scope.ServiceProvider.GetRequiredService<ITestRoomReportTestTypeAppService>()
            .CreateAsync(new CreateUpdateTestRoomReportTestTypeDto { Name = "Routine" });

        var createModal = $"{Modals}CreateModal?typeId={type.Id}";
        // HTML-decoding lets the caller's checks match non-ASCII text and quotes literally.
        checkCreateModal(WebUtility.HtmlDecode(await _client.GetStringAsync(createModal)));
        // These keys are set after the caller's fields, so they override any matching keys the
        // caller passed.
        fields["ViewModel.TypeId"] = type.Id.ToString();
        fields["ViewModel.TestTypeId"] = testType.Id.ToString();
        fields["ViewModel.ReportNumber"] = code + "-1";
        // A successful modal post is expected to answer 204 No Content.
        Assert.Equal(HttpStatusCode.NoContent, (await _client.PostFormAsync(createModal, fields)).StatusCode);

        // The type was created just above, so filtering by its id yields only this record at
        // items[0].
        var list = await _client.GetFromJsonAsync<JsonElement>($"/api/test-room-report/records?TypeId={type.Id}");
        var id = list.GetProperty("items")[0].GetProperty("id").GetString();
        return await _client.GetFromJsonAsync<JsonElement>($"/api/test-room-report/records/{id}");
    }

    [Fact]
    public async Task JXLJCLBG_form_shows_the_settings_and_keeps_its_signature_date()
    {
        // The create page must show the fixed heading, contact and postcode lines plus a signature
        // date input.
        var record = await CreateRecordAsync("JXLJCLBG",
            new() { ["ViewModel.EntrustCompany"] = "ACME", ["ViewModel.ReportSignatureDate"] = "2026-12-01" },
            page =>
            {
                Assert.Contains("环境测试报告", page);
                Assert.Contains("1 Laboratory Road", page);
                Assert.Contains("联系电话：010-12345678", page);
                Assert.Contains("邮政编码：100000", page);
                Assert.Contains("name=\"ViewModel.ReportSignatureDate\"", page);
            });

        // The date is posted as a top-level ViewModel field but must be stored in extraProperties.
        Assert.Equal("2026-12-01", record.GetProperty("extraProperties").GetProperty("ReportSignatureDate").GetString());
        var edit = await _client.GetStringAsync($"{Modals}EditModal?id={record.GetProperty("id").GetString()}");
        // The edit modal has to show the saved report number and customer name.
        Assert.Contains("报 告 编 号：JXLJCLBG-1", edit);
        Assert.Contains("客 户 名 称：ACME", edit);
        Assert.Contains("value=\"2026-12-01\"", edit);
    }

    [Fact]
    public async Task SNBG_form_keeps_its_fields_and_the_manufacturer_of_its_property_editor()
    {
        // One value is posted through the ExtraProperties dictionary binding and one as a
        // top-level field; both must land in extraProperties.
        var record = await CreateRecordAsync("SNBG",
            new() { ["ViewModel.ExtraProperties[Mfrs]"] = "Maker Ltd", ["ViewModel.ROCMAX"] = "1.5" },
            page =>
            {
                Assert.Contains("生产厂", page);
                Assert.Contains("name=\"ViewModel.ExtraProperties[Mfrs]\"", page);
                Assert.Contains("src=\"/value.png\"", page);
            });

        var properties = record.GetProperty("extraProperties");
        Assert.Equal("Maker Ltd", properties.GetProperty("Mfrs").GetString());
        Assert.Equal("1.5", properties.GetProperty("ROCMAX").GetString());
        var id = record.GetProperty("id").GetString();
        // Both edit modals must bind the two stored values back into their inputs.
        foreach (var modal in new[] { "EditModal", "EditReportModal" })
        {
            var page = await _client.GetStringAsync($"{Modals}{modal}?id={id}");
            Assert.Matches("name=\"ViewModel.ExtraProperties\\[Mfrs\\]\" value=\"Maker Ltd\"", page);
            Assert.Matches("name=\"ViewModel.ROCMAX\" value=\"1.5\"", page);
        }
        // The image referenced by the property editor must actually be served.
        Assert.Equal(HttpStatusCode.OK, (await _client.GetAsync("/value.png")).StatusCode);
    }

    [Fact]
    public async Task A_type_without_a_form_opens_and_saves_with_the_header_alone()
    {
        // A code with no form of its own renders no ExtraProperties inputs, yet header fields like
        // SampleName still save.
        var record = await CreateRecordAsync("PLAIN", new() { ["ViewModel.SampleName"] = "Steel" },
            page => Assert.DoesNotContain("ExtraProperties[", page));

        Assert.Equal("Steel", record.GetProperty("sampleName").GetString());
    }
}
