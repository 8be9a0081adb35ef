using System.Reflection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// Implements any interface by handing each call's member name and arguments to one function; a null answer to a
/// member returning a value type gives that type's default.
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

    protected override object? Invoke(MethodInfo? targetMethod, object?[]? args)
    {
        var value = _answer(targetMethod!.Name, args ?? []);
        var returnType = targetMethod.ReturnType;
        return value ?? (returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null);
    }
}
