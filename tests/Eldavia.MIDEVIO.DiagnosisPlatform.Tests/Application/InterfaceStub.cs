using System.Reflection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// Implements any interface by handing each call's member name and arguments to one function.
/// </summary>
public class InterfaceStub : DispatchProxy
{
    private Func<string, object?[], object?> _answer = (_, _) => null;

    public static T Of<T>(Func<string, object?[], object?> answer) where T : class
    {
        var stub = DispatchProxy.Create<T, InterfaceStub>();
        ((InterfaceStub)(object)stub)._answer = answer;
        return stub;
    }

    protected override object? Invoke(MethodInfo? targetMethod, object?[]? args) => _answer(targetMethod!.Name, args ?? []);
}
