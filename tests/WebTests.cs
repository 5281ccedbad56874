/*
 * Hosts the Web app in memory with Auth set to "KEY" and checks that /health answers "online",
 * that GET / gives 401 to a client without that setting, that GET / returns the example slip when
 * the key is sent, and that POST / prints posted JSON fields.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using UglyToad.PdfPig;
using Xunit;

public class WebTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so a header added in one test stays out of the
    /// others.
    /// </summary>
    readonly HttpClient client = new WebApplicationFactory<Web.Program>()
        .WithWebHostBuilder(builder => builder.UseSetting("Auth", "KEY")).CreateClient();

    static string Text(byte[] pdf) => PdfDocument.Open(pdf).GetPage(1).Text;

    [Fact]
    public async Task HealthAnswersOnline() => Assert.Equal("online", await client.GetStringAsync("/health"));

    [Fact]
    public async Task GetGivesTheExampleOnlyWithTheKey()
    {
        Assert.Equal(401, (int)(await new WebApplicationFactory<Web.Program>().CreateClient().GetAsync("/")).StatusCode);
        client.DefaultRequestHeaders.Add("Authorization", "KEY");
        Assert.Contains(BollettiniPA.BollettinoPAData.GetExample().CodiceAvviso, Text(await client.GetByteArrayAsync("/")));
    }

    [Fact]
    public async Task PostGivesTheSlipOfThePostedData()
    {
        client.DefaultRequestHeaders.Add("Authorization", "KEY");
        var pdf = await (await client.PostAsJsonAsync("/", new { ente = "Comune di Prova" })).Content.ReadAsByteArrayAsync();
        Assert.Contains("Ente: Comune di Prova", Text(pdf));
    }
}
