/*
 * Reports the version of the subclass's assembly and returns a caller-assigned HttpClient as an
 * already completed task.
 */
namespace JalleZa.Api
{
	public class BaseApiClient
	{

		public System.Version GetVersion()
		{
			return GetType().Assembly.GetName().Version;
		}

		public System.Net.Http.HttpClient HttpClient { get; set; }
		public System.Threading.Tasks.Task<System.Net.Http.HttpClient> CreateHttpClientAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
			// Creates no client: yields null until HttpClient is set.
			return System.Threading.Tasks.Task.FromResult(HttpClient);
		}
	}
}
