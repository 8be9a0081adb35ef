/*
 * Simulation settings: an on/off switch, off unless set, plus a default base path and file
 * extension.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts.Options
{
    public class SimulationServiceOptions
    {
        public bool EnableSimulation { get; set; }

        public string BasePath { get; set; } = "Simulation";
        public string FileExtension { get; set; } = "json";
    }
}
