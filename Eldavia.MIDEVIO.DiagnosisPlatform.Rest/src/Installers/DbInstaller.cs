/*
 * Sets up the SQL Server Entity Framework context and ASP.NET Core Identity on top of it, with the
 * identity user store kept in ApplicationDbContext.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Data;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Installers;

using System.Diagnostics.CodeAnalysis;

[ExcludeFromCodeCoverage]
public class DbInstaller : IInstaller
{
    public void InstallServices(IServiceCollection services, IConfiguration configuration)
    {
        // Reads the connection string from the ConnectionStrings:DefaultConnection key in
        // configuration.
        services.AddDbContext<ApplicationDbContext>(options =>
            options.UseSqlServer(configuration.GetConnectionString("DefaultConnection")));

        // In development, shows a detailed error page for database exceptions such as pending
        // migrations.
        services.AddDatabaseDeveloperPageExceptionFilter();

        // With RequireConfirmedAccount set, a newly registered user cannot sign in until the
        // account is confirmed.
        services.AddDefaultIdentity<IdentityUser>(options => options.SignIn.RequireConfirmedAccount = true)
            .AddEntityFrameworkStores<ApplicationDbContext>();
    }
}
