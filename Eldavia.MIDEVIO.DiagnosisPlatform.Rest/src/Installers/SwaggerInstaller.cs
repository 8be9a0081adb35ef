/*
 * Sets up Swagger/OpenAPI generation. Version strings are read from public types named ApiRoutes,
 * and each version gets a Swagger document with example filters, XML comments and a rule deciding
 * which controller actions belong to it. A separate registration adds an API key header scheme as
 * a requirement for the whole API. Two nested filters then drop the version parameter from
 * operations and write the document's version into route paths. Contact and terms details for each
 * document come from the ContactInformation configuration section.
 */
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.OpenApi.Models;
using Microsoft.AspNetCore.Mvc.Versioning;
using Microsoft.OpenApi.Any;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Options;
using Swashbuckle.AspNetCore.Filters;
using Swashbuckle.AspNetCore.SwaggerGen;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Installers;

/// <summary>
/// Swagger installer.
/// </summary>
[ExcludeFromCodeCoverage]
public class SwaggerInstaller : IInstaller
{
    /// <inheritdoc />
    public void InstallServices(
        IServiceCollection services,
        IConfiguration configuration)
    {
        // A type counts only when it is named exactly ApiRoutes and has a public Version field
        // read as static; a value that is not a string becomes null through the as cast.
        List<string> versions = typeof(ApiDefinitions).Assembly
            .ExportedTypes
            .Where(x => x.Name.Equals("ApiRoutes") && x.GetField("Version") != null)
            .Select(x => x.GetField("Version")!.GetValue(null) as string)
            .ToList();


        // The comments file is looked up next to the running app, named after the executing
        // assembly.
        string xmlCodeCommentsFileName = Assembly.GetExecutingAssembly().GetName().Name + ".xml";
        string codeCommentsXmlPath = Path.Combine(AppContext.BaseDirectory, xmlCodeCommentsFileName);

        versions.ForEach(version =>
        {
            // For example, a Version of "1" gives the document name "v1".
            string formattedVersion = $"v{version}";
            services.AddSwaggerGen(options =>
            {
                options.ExampleFilters();
                options.SwaggerDoc(formattedVersion, GetOpenApiInformation(configuration, formattedVersion));

                options.OperationFilter<RemoveVersionFromParameter>();
                options.DocumentFilter<ReplaceVersionWithExactValueInPath>();

                // Here version is the document name, such as "v1". An action is included only when
                // its declaring controller carries ApiVersion attributes with a version that,
                // prefixed with "v", equals that name; attributes on the method itself are
                // ignored.
                options.DocInclusionPredicate((version, desc) =>
                {
                    if (!desc.TryGetMethodInfo(out MethodInfo methodInfo))
                    {
                        return false;
                    }

                    var versions = methodInfo.DeclaringType?.GetCustomAttributes(true)
                        .OfType<ApiVersionAttribute>()
                        .SelectMany(attribute => attribute.Versions);
                    // This is null only when the method has no declaring type; an empty attribute
                    // list reaches Any and yields false.
                    if (versions == null)
                    {
                        return false;
                    }

                    return versions.Any(apiVersion => $"v{apiVersion}" == version);
                });

                options.IncludeXmlComments(codeCommentsXmlPath);
            });

            services.AddSwaggerExamplesFromAssemblies(typeof(ApiRoutes).Assembly);
        });

        // This registration is outside the loop, so the security setup is added once for all
        // documents.
        services.AddSwaggerGen(options =>
        {
            options.AddSecurityDefinition("ApiKey", new OpenApiSecurityScheme
            {
                Description = "The API Key ",
                Type = SecuritySchemeType.ApiKey,
                In = ParameterLocation.Header,
                Name = "api-key",
                Scheme = "ApiKeyScheme"
            });

            OpenApiSecurityScheme apiKeyScheme = new OpenApiSecurityScheme
            {
                Reference = new OpenApiReference { Type = ReferenceType.SecurityScheme, Id = "ApiKey" },
                In = ParameterLocation.Header
            };

            OpenApiSecurityRequirement apiKeySecurityRequirement = [];
            // The scope list is empty because an API key scheme has no scopes.
            apiKeySecurityRequirement.Add(apiKeyScheme, new List<string>());

            options.AddSecurityRequirement(apiKeySecurityRequirement);
        });
    }

    private sealed class RemoveVersionFromParameter : IOperationFilter
    {
        public void Apply(OpenApiOperation operation, OperationFilterContext context)
        {
            if (!operation.Parameters.Any())
            {
                return;
            }

            // Lowercasing makes "Version" and "VERSION" match too; only the first match is
            // removed.
            OpenApiParameter? versionParameter = operation.Parameters.FirstOrDefault(p => p.Name.ToLower() == "version");

            if (versionParameter is not null)
            {
                _ = operation.Parameters.Remove(versionParameter);
            }
        }
    }

    private sealed class ReplaceVersionWithExactValueInPath : IDocumentFilter
    {
        public void Apply(OpenApiDocument swaggerDoc, DocumentFilterContext context)
        {
            _ = swaggerDoc ?? throw new ArgumentNullException(nameof(swaggerDoc));
            // A new collection is built because keys can't be renamed in place. For example,
            // "/api/v{version}/items" in document "v1" becomes "/api/v1/items", since Info.Version
            // holds the prefixed name.
            var paths = new OpenApiPaths();
            foreach (var (key, value) in swaggerDoc.Paths)
            {
                paths.Add(key.Replace(
                    "v{version}",
                    swaggerDoc.Info.Version,
                    StringComparison.InvariantCulture), value);
            }

            swaggerDoc.Paths = paths;
        }
    }

    private OpenApiInfo GetOpenApiInformation(IConfiguration configuration, string formattedVersion)
    {
        ContactInformation? contactInformation = configuration.GetSection("ContactInformation").Get<ContactInformation?>();

        string title = $"Diagnosis Platform API {formattedVersion}";
        string version = formattedVersion;
        string description = $"The diagnosis platform {formattedVersion}";
        // The terms link is built only when a URL is configured.
        Uri? termsOfService = contactInformation?.TermsOfServiceUrl is null ? null : new(contactInformation.TermsOfServiceUrl);
        string? contactName = contactInformation?.ContactName;
        string? contactEmail = contactInformation?.ContactEmail;
        string? contactUrl = contactInformation?.ContactUrl;
        // A contact is created only when ContactUrl is set, so a configured name or email without
        // a URL is dropped.
        OpenApiContact? contactObject = contactUrl is null ? null : new OpenApiContact { Name = contactName, Email = contactEmail, Url = new Uri(contactUrl) };

        return new OpenApiInfo
        {
            Title = title,
            Version = version,
            Description = description,
            TermsOfService = termsOfService,
            Contact = contactObject
        };
    }
}
