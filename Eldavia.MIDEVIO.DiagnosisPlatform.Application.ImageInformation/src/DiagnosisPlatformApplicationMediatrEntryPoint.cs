using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation;

/// <summary>
/// Entry point for this project to allow 'this' DiagnosisPlatform.Application.ImageInformation library to
/// be registered for Mediatr. The 'AllTypes' predicate of Mediatr will look for an non-generic class. Because most
/// classes are generic they will not be identified as a MediatR package. This class is usable to identify all valid classes.
/// Source: https://github.com/jbogard/MediatR/wiki
/// There are better options available, but those also require an additional dependency. 
/// See: https://stackoverflow.com/questions/49724061/asp-net-core-can-mediatr-automatically-inject-all-the-requests-instead-of-manua
/// </summary>
[ExcludeFromCodeCoverage]
public class DiagnosisPlatformApplicationMediatrEntryPoint;
