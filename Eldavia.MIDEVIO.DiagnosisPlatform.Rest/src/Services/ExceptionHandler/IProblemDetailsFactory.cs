/*
 * Contract for building a ProblemDetails object from its standard fields, with an optional status
 * code.
 */
using Microsoft.AspNetCore.Mvc;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services.ExceptionHandler;

public interface IProblemDetailsFactory
{
    ProblemDetails Create(string detail, string instance, int? status, string title, string type);
}
