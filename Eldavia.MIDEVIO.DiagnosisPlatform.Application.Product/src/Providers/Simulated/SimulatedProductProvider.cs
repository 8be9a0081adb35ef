using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers.Simulated
{
    /// <summary>
    /// Provider to simulate <see cref="ProductModel"/> data.
    /// </summary>
    public class SimulatedProductProvider(
        IProductProvider productProvider,
        ISimulationService simulationService,
        ILogger<SimulatedProductProvider> logger) : IProductProvider
    {
        private readonly ILogger<SimulatedProductProvider> _logger = logger ?? NullLogger<SimulatedProductProvider>.Instance;
        private readonly IProductProvider _productProvider = productProvider;
        private readonly ISimulationService _simulationService = simulationService;

        /// <summary>
        /// Gets the simulated <see cref="ProductModel"/> or the non simulated value depending on the simulation state.
        /// </summary>
        /// <returns>Simulated data or non simulated data.</returns>
        [SupportedOSPlatform("windows")]
        public ProductModel Value
        {
            get
            {
                var simulationData = _simulationService.GetSimulationDataFor<ProductModel>();
                _logger.LogDebug("Simulation data: {SimulationEnabled}", simulationData is not null);
                return simulationData ?? _productProvider.Value;
            }
        }
    }
}
