using System;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Extensions;

/// <summary>
/// Extension methods for uint data types.
/// </summary>
public static class UintExtensions
{
    /// <summary>
    /// Gets the reversed byte order of the uint.
    /// </summary>
    /// <param name="value">The value to reverse.</param>
    /// <returns>A new uint with the reversed byte order.</returns>
    public static uint ToReversedUInt(this uint value)
    {
        var bytes = BitConverter.GetBytes(value);
        Array.Reverse(bytes);
        return BitConverter.ToUInt32(bytes, 0);
    }
}
