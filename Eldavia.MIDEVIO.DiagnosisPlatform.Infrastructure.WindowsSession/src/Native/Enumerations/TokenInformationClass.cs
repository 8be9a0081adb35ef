/*
 * The kinds of information GetTokenInformation returns; only the token's user is read here.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native.Enumerations
{
    internal enum TokenInformationClass
    {
        /// <summary>
        /// A <see cref="Structs.TokenUser"/> with the SID of the token's user.
        /// </summary>
        TokenUser = 1
    }
}
