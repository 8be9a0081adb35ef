using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts.Exceptions;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Infrastructure;

public class WindowsSessionServiceTests
{
    [Fact]
    public void Without_the_native_session_libraries_the_lookup_fails_with_the_contract_exception()
    {
        var services = new ServiceCollection().AddLogging();
        services.AddWindowsSessionServices();
        var service = services.BuildServiceProvider().GetRequiredService<IWindowsSessionService>();

        var exception = Assert.Throws<WindowsSessionServiceException>(() => service.GetSidFromActiveSession());
        Assert.Equal("WindowsSessionLibraryException", exception.InnerException!.GetType().Name);
        Assert.IsType<DllNotFoundException>(exception.InnerException.InnerException);
    }
}
