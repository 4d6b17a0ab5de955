using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace FastPass.Interfaces
{
    public interface IStorageService
    {
        /// <summary>
        /// Keep the cookies from a response so later requests can send them back.
        /// </summary>
        void SaveCookiesToStorage(IEnumerable<Cookie> responseCookies);

        /// <summary>
        /// Returns the stored cookies as a container for building an HttpClient handler for that
        /// address.
        /// </summary>
        CookieContainer GetCookies(string url);

        /// <summary>
        /// Re-authenticate session
        /// </summary>
        /// <returns><c>true</c>, if authentication was successful, <c>false</c> otherwise.</returns>
        Task<bool> ReAuthenticate();
    }
}
