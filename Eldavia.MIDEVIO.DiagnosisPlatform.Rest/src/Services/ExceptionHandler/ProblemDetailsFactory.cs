/*
 * Builds a problem details object by copying each argument, nulls included, into the matching
 * property with no checks.
 */
using Microsoft.AspNetCore.Mvc;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services.ExceptionHandler
{
	public class ProblemDetailsFactory : IProblemDetailsFactory
	{
		public ProblemDetails Create(string? detail, string? instance, int? status, string? title, string? type)
			=> new ProblemDetails
			{
				Detail = detail,
				Instance = instance,
				Status = status,
				Title = title,
				Type = type
			};
	}
}
