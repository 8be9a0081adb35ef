/*
 * Registers the four proxy services in the dependency injection container as scoped, so each scope
 * gets its own instances and disposes the disposable PAC resolver when the scope ends.
 * ProxyProvider is built from PacResolver and ProxyResolver, and PacResolver from
 * IProxyPacResolver.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Resolver;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy;

[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
	/// <summary>
	/// Register services for Diagnosis-Platform as scoped instances.
	/// </summary>
	public static void AddProxyServices(this IServiceCollection services)
	{
		services.AddScoped<IPacResolver, PacResolver>();
		services.AddScoped<IProxyPacResolver, ProxyPacResolver>();
		services.AddScoped<IProxyResolver, ProxyResolver>();
		services.AddScoped<IProxyProvider, ProxyProvider>();
	}
}
