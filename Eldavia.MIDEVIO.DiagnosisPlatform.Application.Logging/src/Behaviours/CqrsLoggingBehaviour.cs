/*
 * Wraps each MediatR request in a named logging scope tagged with the request's type name. It logs
 * a trace entry before calling the rest of the pipeline and an information entry with the response
 * afterwards.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Logging.Extensions;
using MediatR;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Logging.Behaviours;

public class CqrsLoggingBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
    where TRequest : IRequest<TResponse>
{
    private readonly ILogger<CqrsLoggingBehaviour<TRequest, TResponse>> _logger;

    public CqrsLoggingBehaviour(ILogger<CqrsLoggingBehaviour<TRequest, TResponse>>? logger)
    {
        // A missing logger falls back to the no-op NullLogger, so Handle needs no null checks.
        _logger = logger ?? NullLogger<CqrsLoggingBehaviour<TRequest, TResponse>>.Instance;
    }

    public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        using (_logger.BeginNamedScope("MediatR.Handler",
            ("RequestType", request.GetType().Name)
            ))
        {
            _logger.LogTrace("Request {Request} is starting", request.GetType().Name);
            // If the handler throws, the response entry is skipped and the using block still
            // disposes the scope.
            var response = await next();
            _logger.LogInformation("Response for request {Request}: {Response}", request.GetType().Name, response);

            return response;
        }
    }
}
