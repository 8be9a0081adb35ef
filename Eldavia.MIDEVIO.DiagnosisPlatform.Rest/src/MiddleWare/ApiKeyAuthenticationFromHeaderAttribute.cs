/*
 * Action filter for controllers or actions that checks the api-key header and then checks that the
 * resolved identity may use the routed controller and version. The logger and identity service are
 * taken from the request's services, the header value is handed to the service, and its
 * CurrentIdentity decides the result. Either failure sets a 401 result and returns, so the action
 * never runs. next() is called only when both checks pass.
 */
using System;
using System.Threading.Tasks;

using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts.Dtos;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
	public class ApiKeyAuthenticationFromHeaderAttribute : Attribute, IAsyncActionFilter
	{
		public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
		{
			var logger = context.HttpContext.RequestServices.GetRequiredService<ILogger<ApiKeyAuthenticationFromHeaderAttribute>>();
			var identityService = context.HttpContext.RequestServices.GetRequiredService<IIdentityService>();

			SetIdentityFromApiKey(context, identityService);

			if (identityService.CurrentIdentity is null)
			{
				logger.LogTrace("API key not vaild or identity unknwown");
				context.Result = new UnauthorizedResult();
				return;
			}

			if(!ArePermissionOkay(context, identityService.CurrentIdentity))
			{
				logger.LogTrace("Missing permission for identity");
				context.Result = new UnauthorizedResult();
				return;
			}

			logger.LogTrace("API key is vaild and {Identity} has permisson.", identityService.CurrentIdentity);

			await next();
		}

		private static bool ArePermissionOkay(ActionExecutingContext context, IdentityDto? identity)
		{
			// Controller and version come from route data. When a route has no version, the
			// version is null and only permissions with a null version match. A null identity
			// gives false.
			var controllerName = context.RouteData.Values.TryGetValue("controller", out var controller) ? controller as string : null;
			var controllerVerion = context.RouteData.Values.TryGetValue("version", out var version) ? version as string : null;

			return identity?.Permissions.Exists(x => x.Controller == controllerName && x.Version == controllerVerion) ?? false;
		}

		private static void SetIdentityFromApiKey(ActionExecutingContext context, IIdentityService identityService)
		{
			// With no header nothing is set here, and the outcome rests on CurrentIdentity as the
			// service already holds it.
			if (context.HttpContext.Request.Headers.TryGetValue("api-key", out var xapikey))
			{
				identityService.SetIdentityByApiKey(xapikey!);
			}
		}
	}
}
