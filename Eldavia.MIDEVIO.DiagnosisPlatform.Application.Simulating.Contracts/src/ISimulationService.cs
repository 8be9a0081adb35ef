/*
 * Contract that yields simulation data as any class type with a public parameterless constructor.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts
{
    public interface ISimulationService
    {
        T GetSimulationDataFor<T>() where T : class, new();
    }
}
