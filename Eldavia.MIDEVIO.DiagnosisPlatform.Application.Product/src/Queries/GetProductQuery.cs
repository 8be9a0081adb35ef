/*
 * Declares a parameterless MediatR request; sending it through the mediator yields a ProductModel.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Queries;

/// <summary>
/// Coverage tools skip this type because the record declares no members of its own.
/// </summary>
[ExcludeFromCodeCoverage]
public record GetProductQuery() : IRequest<ProductModel>;
