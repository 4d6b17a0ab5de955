using System;
using System.Net;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Utilities;

namespace FastPass.Services
{
    /// <summary>
    /// Uploads a credit application's documents and reads its status. Each call returns null when
    /// no usable reply came back.
    /// </summary>
    public class AddDocumentService
    {
        private Uri addDocumentsStatusUri = new Uri(SellaRen.addDocumentsStatusUri);
        private Uri creditRequestStatusUri = new Uri(SellaRen.creditrequeststatusUri);

        public Task<AddDocumentResponse> FileUploadStatus(AddDocumentsRequest payload, CookieContainer cookies)
        {
            return ServiceRequest.Post<AddDocumentResponse>(addDocumentsStatusUri, payload, cookies);
        }

        public Task<GetCreditRequestStatusResponseType> GetCreditRequestStatus(GetCreditRequestStatusRequestType payload, CookieContainer cookies)
        {
            return ServiceRequest.Post<GetCreditRequestStatusResponseType>(creditRequestStatusUri, payload, cookies);
        }
    }
}
