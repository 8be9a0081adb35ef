using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// Stand-ins for the Windows host the application modules read from.
/// </summary>
internal static class ModuleTestFakes
{
    /// <summary>
    /// Registry held in dictionaries by the paths the providers ask for; an exception as value is thrown.
    /// </summary>
    internal sealed class Registry : IRegistryService
    {
        public Dictionary<string, object> Values { get; } = new();

        public Dictionary<string, object> Defaults { get; } = new();

        public T? GetDefaultValueFromRegistryKey<T>(string registryPath) => Read<T>(Defaults, registryPath);

        public T? GetValueFromRegistryKey<T>(string registryValue) => Read<T>(Values, registryValue);

        public IRegistryKey? Open(string registryPath, bool writeable) => throw new NotSupportedException();

        public void SetRegistryValue(IRegistryKey key, string valueName, object value, RegistryValueKind registryValueKind) =>
            throw new NotSupportedException();

        public void SetRegistryValue(IRegistryKey key, string valueName, object value) => throw new NotSupportedException();

        private static T? Read<T>(Dictionary<string, object> values, string path) =>
            !values.TryGetValue(path, out var value) ? default
            : value is Exception exception ? throw exception
            : value is T result ? result : default;
    }

    /// <summary>
    /// Simulation switched off: every provider reads the host.
    /// </summary>
    internal sealed class NoSimulation : ISimulationService
    {
        public T GetSimulationDataFor<T>() where T : class, new() => null!;
    }
}
