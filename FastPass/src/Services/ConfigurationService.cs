using System;
using System.Net;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Utilities;

namespace FastPass.Services
{
    /// <summary>
    /// Fetches the signed-in user's configuration. Null means no usable reply.
    /// </summary>
    public class ConfigurationService
    {
        private Uri uri = new Uri(SellaRen.ConfigSettingsUri);

        public Task<ConfigSettingsResponse> GetConfigDetails(ConfigSettingsRequest payload, CookieContainer cookies)
        {
            return ServiceRequest.Post<ConfigSettingsResponse>(uri, payload, cookies);
        }
    }
}
