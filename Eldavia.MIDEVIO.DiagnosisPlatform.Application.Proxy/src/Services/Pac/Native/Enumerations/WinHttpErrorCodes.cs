/*
 * WinHTTP's error numbers (WINHTTP_ERROR_BASE 12000 onwards) as returned by GetLastError after a
 * failed WinHTTP call. The int base matches Marshal.GetLastWin32Error, which ProxyPacResolver hands
 * to Enum.IsDefined.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac.Native.Enumerations;

/// <summary>
/// The error codes of WinHTTP.
/// </summary>
internal enum WinHttpErrorCodes
{
	/// <summary>
	/// No more handles could be generated at this time.
	/// </summary>
	OutOfHandles = 12001,
	/// <summary>
	/// The request has timed out.
	/// </summary>
	Timeout = 12002,
	/// <summary>
	/// An internal error has occurred.
	/// </summary>
	InternalError = 12004,
	/// <summary>
	/// The URL is invalid.
	/// </summary>
	InvalidUrl = 12005,
	/// <summary>
	/// The URL specified a scheme other than "http:" or "https:".
	/// </summary>
	UnrecognizedScheme = 12006,
	/// <summary>
	/// The server name cannot be resolved.
	/// </summary>
	NameNotResolved = 12007,
	/// <summary>
	/// A request to query or set an option specified an invalid option value.
	/// </summary>
	InvalidOption = 12009,
	/// <summary>
	/// The requested option cannot be set, only queried.
	/// </summary>
	OptionNotSettable = 12011,
	/// <summary>
	/// The WinHTTP function support is being shut down or unloaded.
	/// </summary>
	Shutdown = 12012,
	/// <summary>
	/// The login attempt failed.
	/// </summary>
	LoginFailure = 12015,
	/// <summary>
	/// The operation was canceled.
	/// </summary>
	OperationCancelled = 12017,
	/// <summary>
	/// The type of handle supplied is incorrect for this operation.
	/// </summary>
	IncorrectHandleType = 12018,
	/// <summary>
	/// The requested operation cannot be carried out because the handle supplied is not in the correct state.
	/// </summary>
	IncorrectHandleState = 12019,
	/// <summary>
	/// The attempt to connect to the server failed.
	/// </summary>
	CannotConnect = 12029,
	/// <summary>
	/// The connection with the server has been reset or terminated, or an incompatible SSL protocol was encountered.
	/// </summary>
	ConnectionError = 12030,
	/// <summary>
	/// The WinHTTP function failed and the request must be resent.
	/// </summary>
	ResendRequest = 12032,
	/// <summary>
	/// A required certificate is not within its validity period.
	/// </summary>
	SecureCertDateInvalid = 12037,
	/// <summary>
	/// The certificate CN name does not match the passed value.
	/// </summary>
	SecureCertCnInvalid = 12038,
	/// <summary>
	/// The server requests client authentication.
	/// </summary>
	ClientAuthCertNeeded = 12044,
	/// <summary>
	/// The certificate chain was issued by an authority that is not trusted.
	/// </summary>
	SecureInvalidCa = 12045,
	/// <summary>
	/// The certificate revocation could not be checked because the revocation server was offline.
	/// </summary>
	SecureCertRevFailed = 12057,
	/// <summary>
	/// The operation cannot be carried out before the request handle is opened.
	/// </summary>
	CannotCallBeforeOpen = 12100,
	/// <summary>
	/// The operation cannot be carried out before the request is sent.
	/// </summary>
	CannotCallBeforeSend = 12101,
	/// <summary>
	/// The operation cannot be carried out after the request is sent.
	/// </summary>
	CannotCallAfterSend = 12102,
	/// <summary>
	/// The operation cannot be carried out after the request handle is opened.
	/// </summary>
	CannotCallAfterOpen = 12103,
	/// <summary>
	/// The requested header cannot be located.
	/// </summary>
	HeaderNotFound = 12150,
	/// <summary>
	/// The server response cannot be parsed.
	/// </summary>
	InvalidServerResponse = 12152,
	/// <summary>
	/// The supplied header is invalid.
	/// </summary>
	InvalidHeader = 12153,
	/// <summary>
	/// The request made to query the headers is invalid.
	/// </summary>
	InvalidQueryRequest = 12154,
	/// <summary>
	/// The header could not be added because it already exists.
	/// </summary>
	HeaderAlreadyExists = 12155,
	/// <summary>
	/// The redirection failed.
	/// </summary>
	RedirectFailed = 12156,
	/// <summary>
	/// An error occurred in the secure channel support.
	/// </summary>
	SecureChannelError = 12157,
	/// <summary>
	/// An error occurred executing the script code in the Proxy Auto-Configuration (PAC) file.
	/// </summary>
	BadAutoProxyScript = 12166,
	/// <summary>
	/// The PAC file could not be downloaded.
	/// </summary>
	UnableToDownloadScript = 12167,
	/// <summary>
	/// The certificate is invalid.
	/// </summary>
	SecureInvalidCert = 12169,
	/// <summary>
	/// The certificate has been revoked.
	/// </summary>
	SecureCertRevoked = 12170,
	/// <summary>
	/// WinHTTP has not been initialized.
	/// </summary>
	NotInitialized = 12172,
	/// <summary>
	/// One or more errors were found in the server's Secure Sockets Layer (SSL) certificate.
	/// </summary>
	SecureFailure = 12175,
	/// <summary>
	/// The script type is not supported.
	/// </summary>
	UnhandledScriptType = 12176,
	/// <summary>
	/// The script could not be executed.
	/// </summary>
	ScriptExecutionError = 12177,
	/// <summary>
	/// The proxy for the URL could not be located by the WinHTTP auto-proxy service.
	/// </summary>
	AutoProxyServiceError = 12178,
	/// <summary>
	/// The certificate is not valid for the requested usage.
	/// </summary>
	SecureCertWrongUsage = 12179,
	/// <summary>
	/// The proxy auto-configuration (PAC) file could not be located.
	/// </summary>
	AutodetectionFailed = 12180,
	/// <summary>
	/// More headers were received than allowed.
	/// </summary>
	HeaderCountExceeded = 12181,
	/// <summary>
	/// The size of the headers received exceeds the limit.
	/// </summary>
	HeaderSizeOverflow = 12182,
	/// <summary>
	/// The size of a chunked encoding header exceeds the limit.
	/// </summary>
	ChunkedEncodingHeaderSizeOverflow = 12183,
	/// <summary>
	/// The size of the response drained exceeds the limit.
	/// </summary>
	ResponseDrainOverflow = 12184,
	/// <summary>
	/// The client certificate has no private key.
	/// </summary>
	ClientCertNoPrivateKey = 12185,
	/// <summary>
	/// The private key of the client certificate cannot be accessed.
	/// </summary>
	ClientCertNoAccessPrivateKey = 12186,
	/// <summary>
	/// The proxy requests client authentication.
	/// </summary>
	ClientAuthCertNeededProxy = 12187,
	/// <summary>
	/// The proxy's Secure Sockets Layer (SSL) certificate has errors.
	/// </summary>
	SecureFailureProxy = 12188,
	/// <summary>
	/// The server and the client do not agree on the HTTP protocol version.
	/// </summary>
	HttpProtocolMismatch = 12190,
	/// <summary>
	/// A global callback failed.
	/// </summary>
	GlobalCallbackFailed = 12191,
	/// <summary>
	/// The feature is disabled.
	/// </summary>
	FeatureDisabled = 12192
}
