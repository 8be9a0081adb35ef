namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

/// <summary>
/// Marks the models that the application hands to the REST layer.
/// </summary>
public interface IModel
{
}
