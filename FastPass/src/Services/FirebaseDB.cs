using System;
using System.Net.Http;
using System.Text;
using FastPass.Models;

namespace FastPass.Services
{
    /// <summary>
    /// Small REST client of the monitoring database: each instance is one address (node) in it.
    /// </summary>
    public class FirebaseDB
    {
        private static readonly HttpClient client = new HttpClient();

        private readonly string rootNode;

        public FirebaseDB(string baseURI)
        {
            rootNode = baseURI;
        }

        /// <summary>
        /// The child address named node, below this one.
        /// </summary>
        public FirebaseDB Node(string node)
        {
            return new FirebaseDB(rootNode.TrimEnd('/') + "/" + node);
        }

        /// <summary>
        /// Posts jsonData to this address + ".json" and waits for the reply; a failure comes back
        /// as an unsuccessful response with its message, never as an exception.
        /// </summary>
        public FirebaseResponse Post(string jsonData)
        {
            try
            {
                var content = new StringContent(jsonData, Encoding.UTF8, "application/json");
                HttpResponseMessage response = client.PostAsync(rootNode.TrimEnd('/') + ".json", content).Result;
                string json = response.Content.ReadAsStringAsync().Result;
                return new FirebaseResponse(response.IsSuccessStatusCode, response.IsSuccessStatusCode ? "" : response.ReasonPhrase, response, json);
            }
            catch (Exception ex)
            {
                return new FirebaseResponse(false, ex.Message);
            }
        }
    }
}
