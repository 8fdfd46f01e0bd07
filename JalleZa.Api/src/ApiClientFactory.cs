/*
 * Builds an ApiClient whose BaseUrl and HttpClient base address both come from apiUrl, then passes
 * the optional key to SetApiKey.
 */
using System.Net.Http;

namespace JalleZa.Api
{
    public class ApiClientFactory
    {
        public ApiClient CreateApiClient(string apiUrl, string apiKey = null)
        {
            var apiClient = new ApiClient(apiUrl)
            {
                BaseUrl = apiUrl,
                HttpClient = new HttpClient {BaseAddress = new System.Uri(apiUrl)}
            };
            apiClient.SetApiKey(apiKey);
            return apiClient;
        }
    }
}
