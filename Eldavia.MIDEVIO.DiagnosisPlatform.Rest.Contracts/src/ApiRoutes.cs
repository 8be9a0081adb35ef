namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20
{
    /// <summary>
    /// A static class defining the most relevant route constants that are shared together between
    /// client and server.
    /// These constants have been outsourced to a shared library to make sure that every party
    /// using it, can understand messages sent to each other.
    /// </summary>
    public static class ApiRoutes
    {
        /// <summary>
        /// The version of the swagger specification
        /// </summary>
        public const string Version = "2.0";

        /// <summary>
        /// DeviceInformation routes
        /// </summary>
        public static class DeviceInformation
        {
            public const string Get = "";
        }

        /// <summary>
        /// FlashInformation routes
        /// </summary>
        public static class FlashInformation
        {
            public const string Get = "";
        }

        /// <summary>
        /// ImageInformation routes
        /// </summary>
        public static class ImageInformation
        {
            public const string Get = "";
        }

        /// <summary>
        /// Network routes
        /// </summary>
        public static class Network
        {
            public const string Get = "";
        }

        /// <summary>
        /// OperatingSystem routes
        /// </summary>
        public static class OperatingSystem
        {
            public const string Get = "";
        }

        /// <summary>
        /// Product routes
        /// </summary>
        public static class Product
        {
            public const string Get = "";
        }

        /// <summary>
        /// Proxy routes
        /// </summary>
        public static class Proxy
        {
            public const string Get = "";
        }

        /// <summary>
        /// ProxySettings routes
        /// </summary>
        public static class ProxySettings
        {
            public const string Get = "";
        }

        /// <summary>
        /// ReleaseInformation routes
        /// </summary>
        public static class ReleaseInformation
        {
            public const string Get = "";
        }

        /// <summary>
        /// UpdateServer routes
        /// </summary>
        public static class UpdateServer
        {
            public const string Get = "";
        }

        /// <summary>
        /// VehicleNetworkSettings routes
        /// </summary>
        public static class VehicleNetworkSettings
        {
            public const string GetLan = "lan";
            public const string GetWifi = "wifi";
        }

        /// <summary>
        /// XentryLicense routes
        /// </summary>
        public static class XentryLicense
        {
            public const string Get = "";
        }
    }
}
