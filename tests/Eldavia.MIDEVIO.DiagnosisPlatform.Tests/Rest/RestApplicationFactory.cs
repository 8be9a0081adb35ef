using System.Text.Json;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Rest;

/// <summary>
/// The service as Program and Startup build it (appsettings.json, shipped data, the stand-in host data beside the
/// assembly), outside Development, with optional settings and services laid over it.
/// </summary>
public sealed class RestApplicationFactory : WebApplicationFactory<Startup>
{
    public const string ApiKey = "diagnosis-client-local-key";

    public Dictionary<string, string?> Settings { get; init; } = new();

    public Action<IServiceCollection>? TestServices { get; init; }

    public async Task<(int Status, JsonElement Body, HttpResponseMessage Response)> GetAsync(
        string path, string? apiKey = ApiKey, params (string Name, string Value)[] headers)
    {
        using var client = CreateClient();
        using var request = new HttpRequestMessage(HttpMethod.Get, path);
        if (apiKey != null)
        {
            request.Headers.Add("api-key", apiKey);
        }

        foreach (var (name, value) in headers)
        {
            request.Headers.Add(name, value);
        }

        var response = await client.SendAsync(request);
        var text = await response.Content.ReadAsStringAsync();
        var body = text.Length > 0 && text.TrimStart().StartsWith('{')
            ? JsonDocument.Parse(text).RootElement.Clone()
            : JsonSerializer.SerializeToElement(text);
        return ((int)response.StatusCode, body, response);
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseEnvironment(Environments.Production);
        builder.ConfigureAppConfiguration((_, configuration) => configuration.AddInMemoryCollection(Settings));
        if (TestServices != null)
        {
            builder.ConfigureTestServices(TestServices);
        }
    }
}

/// <summary>
/// The REST tests share the files beside the assembly (the last-known proxy settings are written there): one at a time.
/// </summary>
[CollectionDefinition("Rest", DisableParallelization = true)]
public class RestCollection
{
}
