/*
 * Holds the code, detail and title of one exception-table entry; these cannot change after
 * creation.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services.ExceptionHandler
{
	public class ProblemInformation
	{
		public string? Code { get; init; }
		public string? Detail { get; init; }
		public string? Title { get; init; }
	}
}
