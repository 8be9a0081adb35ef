using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest;

/// <summary>
/// Hosts the service on Kestrel.
/// </summary>
public class Program
{
    /// <summary>
    /// Starts the service.
    /// </summary>
    /// <param name="args">The command line arguments</param>
    public static void Main(string[] args)
    {
        CreateHostBuilder(args).Build().Run();
    }

    /// <summary>
    /// Creates the host builder with Kestrel and <see cref="Startup"/>.
    /// </summary>
    /// <param name="args">The command line arguments</param>
    /// <returns>The host builder</returns>
    public static IHostBuilder CreateHostBuilder(string[] args) =>
        Host.CreateDefaultBuilder(args)
            .ConfigureWebHostDefaults(webBuilder => webBuilder.UseKestrel().UseStartup<Startup>());
}
