/*
 * Declares an empty public class with no members, excluded from code coverage.
 */
using MediatR;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product
{
    [ExcludeFromCodeCoverage]
    public class DiagnosisPlatformApplicationMediatrEntryPoint
    {
    }
}
