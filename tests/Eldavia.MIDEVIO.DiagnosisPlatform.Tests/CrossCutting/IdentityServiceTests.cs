using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.CrossCutting;

public class IdentityServiceTests
{
    private static IIdentityService Create(string identities, string registered)
    {
        var directory = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(directory, "identities.json"), identities);
        File.WriteAllText(Path.Combine(directory, "registered.json"), registered);

        var services = new ServiceCollection().AddLogging();
        services.AddFilesystemServices();
        services.AddSerializers();
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["IdentitiesProviderFilePath"] = Path.Combine(directory, "identities.json"),
            ["RegistedIdentitiesTableFilePath"] = Path.Combine(directory, "registered.json"),
        }).Build();
        services.AddIdentityServices(options => configuration.Bind(options));
        return services.BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<IIdentityService>();
    }

    [Fact]
    public void Api_key_chooses_the_registered_identity()
    {
        var id = Guid.NewGuid();
        var service = Create(
            $$"""[{"Id":"{{Guid.NewGuid()}}","Name":"other"},{"Id":"{{id}}","Name":"tester","Permissions":[{"Controller":"Network","Version":"2.0"}]}]""",
            $$"""{"secret":"{{id}}"}""");

        service.SetIdentityByApiKey("secret");
        Assert.Equal("tester", service.CurrentIdentity.Name);
        Assert.Equal("Network", service.CurrentIdentity.Permissions.Single().Controller);

        service.SetIdentityByApiKey("unknown");
        Assert.Null(service.CurrentIdentity);
    }

    [Fact]
    public void Unreadable_files_give_no_identity()
    {
        var service = Create("not json", "[]");

        service.SetIdentityByApiKey("secret");
        Assert.Null(service.CurrentIdentity);
    }
}
