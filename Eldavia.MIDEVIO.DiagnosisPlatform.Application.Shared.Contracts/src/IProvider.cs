namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

/// <summary>
/// Provides one value of the device.
/// </summary>
/// <typeparam name="TValue">The type of the value.</typeparam>
public interface IProvider<TValue>
{
    /// <summary>
    /// Gets the value.
    /// </summary>
    TValue Value { get; }
}
