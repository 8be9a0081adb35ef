/*
 * Distinguishes the product variant; zero is the default unknown value.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations
{
    public enum ProductType
    {
        Unknown = 0,
        XentryDiagnosis = 1,
        XentryPassThru = 2
    }
}
