/*
 * Contract that turns an exception handler path feature into a ProblemDetails object.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Diagnostics;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services.ExceptionHandler;

public interface IProblemDetailsService
{
    ProblemDetails Get(IExceptionHandlerPathFeature exception);
}
