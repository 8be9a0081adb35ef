/*
 * Turns an unhandled exception into a problem report. The short class name of the exception picks
 * a code, title and detail from a fixed table. The factory then combines these with the request
 * path and a fixed status of 500. An unknown type, a missing feature or a missing exception all
 * fall back to the entry under the empty key. Matching uses the simple class name only, so
 * exceptions with the same name from any namespace map alike.
 */
using System.Collections.Generic;

using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Mvc;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services.ExceptionHandler
{
	public class ProblemDetailsService : IProblemDetailsService
    {
        private const int _status = 500;

		private readonly IProblemDetailsFactory _problemDetailsFactory;

		/// <summary>
		/// The empty-key entry must stay, because Get reads it directly as the fallback. Both
		/// license exceptions share code API-001.
		/// </summary>
		private readonly Dictionary<string, ProblemInformation> _problemInformationByExceptionName = new Dictionary<string, ProblemInformation>
		{
			{ string.Empty, new ProblemInformation { Code = "API-000", Detail = "An unhandled exception occured.", Title = "Unknown exception" } },
			{ "StartKeyException", new ProblemInformation { Code = "API-001", Detail = "Error while handling XENTRY license.", Title = "HPSK error" } },
			{ "InvalidLicenseException", new ProblemInformation { Code = "API-001", Detail = "Error while handling XENTRY license.", Title = "HPSK error" } },
			{ "FileSystemServiceException", new ProblemInformation { Code = "API-002", Detail = "Error while reading or writing files.", Title = "File access error" } },
			{ "RegistryServiceException", new ProblemInformation { Code = "API-003", Detail = "Error while reading or writing the registry.", Title = "Registry access error" } },
			{ "WindowsSessionServiceException", new ProblemInformation { Code = "API-004", Detail = "Error while accessing values from the Windows session.", Title = "Windows session access error" } }
		};

		public ProblemDetailsService(IProblemDetailsFactory problemDetailsFactory)
		{
			_problemDetailsFactory = problemDetailsFactory;
		}

        public ProblemDetails Get(IExceptionHandlerPathFeature? exception)
        {
			var key = exception?.Error?.GetType().Name ?? string.Empty;
			if (!_problemInformationByExceptionName.TryGetValue(key, out var problemInformation))
			{
				problemInformation = _problemInformationByExceptionName[string.Empty];
			}

            // The table code is passed as the type argument, so it ends up in the report's Type
            // property.
            return _problemDetailsFactory.Create(problemInformation.Detail, exception?.Path, _status, problemInformation.Title, problemInformation.Code);
        }
	}
}
