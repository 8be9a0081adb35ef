namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts
{
    /// <summary>
    /// A static class defining the most relevant constants that are shared together between
    /// client and server.
    /// These constants have been outsourced to a shared library to make sure that every party
    /// using it, can understand messages sent to each other.
    /// </summary>
    public static class ApiDefinitions
    {
        /// <summary>
        /// The HTTP header field name for the API consumer's API key used for server authorization
        /// </summary>
        public const string ApiKeyHttpHeaderFieldName = "api-key";

        /// <summary>
        /// The API's name
        /// </summary>
        public const string ApiTitle = "Diagnosis Platform API";

        /// <summary>
        /// The name of the swagger yaml file
        /// </summary>
        public const string SwaggerFileName = "swagger.yaml";
    }

    /// <summary>
    /// A static class defining the most relevant route constants that are shared together between
    /// client and server.
    /// These constants have been outsourced to a shared library to make sure that every party
    /// using it, can understand messages sent to each other.
    /// </summary>
    public static class ApiRoutes
    {
        /// <summary>
        /// The rest controller route template
        /// </summary>
        public const string DefaultControllerRoute = Route + Seperator + VersionPrefix + "{version:apiVersion}" + Seperator + "[controller]";

        /// <summary>
        /// The generic route template
        /// </summary>
        public const string Route = "api";

        /// <summary>
        /// The route seperator character
        /// </summary>
        public const string Seperator = "/";

        /// <summary>
        /// The swagger route
        /// </summary>
        public const string SwaggerRoute = "swagger";

        /// <summary>
        /// The version route templaet
        /// </summary>
        public const string VersionPrefix = "v";
    }
}
