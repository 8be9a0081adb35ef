/*
 * Converts between domain models and response contracts in both directions. The generic
 * constraints limit each side to IModel or IResponse types, so callers name both types explicitly.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;


namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services;

public interface IMapperService
{
    TResponse ConvertModelToResponse<TModel, TResponse>(TModel model) where TModel : IModel
        where TResponse : IResponse;

    TModel ConvertResponseToModel<TResponse, TModel>(TResponse response) where TResponse : IResponse
        where TModel : IModel;
}
