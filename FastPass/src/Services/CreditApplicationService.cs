/*
 * Sends request models as JSON to fixed remote endpoints and returns typed responses. Each public
 * method follows the same path: it serializes its request with Newtonsoft.Json, wraps it as UTF-8
 * JSON content, and awaits DataService.PostDataFromService with one of the Uri fields and the
 * caller's CookieContainer. It then maps the JSON reply onto a response model. The methods share
 * only the Uri fields, which are not changed after construction, and this class requires no call
 * order. Every method returns null instead of throwing when the reply is not a JSON object or
 * array, or when any step fails.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FastPass.Services
{
    /// <summary>
    /// Every instance builds its own Uri fields, so constructing one fails at once if any SellaRen
    /// URL string cannot be parsed.
    /// </summary>
    public class CreditApplicationService
    {
        #region Defining variables

        /// <summary>
        /// These Uris are built as the service is constructed, so a malformed constant in
        /// SellaRen throws from the constructor instead of from the first call that uses it.
        /// </summary>
        Uri uri = new Uri(SellaRen.PartnerSearchUri);
        Uri customerSearchUri = new Uri(SellaRen.customerSearchUrl);
        Uri customeroverviewSubmitUri = new Uri(SellaRen.customeroverviewSubmitUrl);
        Uri addressValidationUri = new Uri(SellaRen.addressValidationUrl);
        Uri stateListUri = new Uri(SellaRen.stateListUrl);
        Uri QQ = new Uri(SellaRen.QuickQuoteUri);

        #endregion

        #region Getting partner details

        /// <summary>
        /// Posts a partner search to the Uri in the uri field. The next four methods repeat this
        /// template and differ only in endpoint and model types, so a change to error handling or
        /// content type has to be made in all five.
        /// </summary>
        public async Task<PartnerResponse> GetPartners(PartnerSearchRequest payload, CookieContainer cookies)
        {
            try
            {
                PartnerResponse Res = new PartnerResponse();
                string Payload = Newtonsoft.Json.JsonConvert.SerializeObject(payload);
                // StringContent sets the request Content-Type to application/json with charset
                // utf-8. The posted body is exactly the serialized payload.
                var Content = new StringContent(Payload.ToString(), Encoding.UTF8, "application/json");
                // The as cast turns a reply that is a bare JSON value or null into null instead of
                // throwing, which sends it to the null branch below.
                JContainer jc = await DataService.PostDataFromService(uri, Content, cookies) as JContainer;

                if (jc != null)
                {
                    // ToObject matches JSON properties to model properties by name. Extra JSON
                    // properties are ignored, and missing ones leave the model's defaults. A shape
                    // that cannot be mapped throws and ends up in the catch below.
                    Res = jc.ToObject<PartnerResponse>();
                    return Res;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return null;
            }
        }

        #endregion

        #region Get customer details

        /// <summary>
        /// Same flow as GetPartners, posted to customerSearchUri and mapped to
        /// CustomerSearchResponse.
        /// </summary>
        public async Task<CustomerSearchResponse> GetCustomers(CustomerSearchRequest payload, CookieContainer cookies)
        {
            try
            {
                CustomerSearchResponse Res = new CustomerSearchResponse();
                string Payload = Newtonsoft.Json.JsonConvert.SerializeObject(payload);
                var Content = new StringContent(Payload.ToString(), Encoding.UTF8, "application/json");
                JContainer jc = await DataService.PostDataFromService(customerSearchUri, Content, cookies) as JContainer;

                if (jc != null)
                {
                    Res = jc.ToObject<CustomerSearchResponse>();
                    return Res;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return null;
            }
        }

        #endregion

        #region Customer Overview

        /// <summary>
        /// Submits the customer overview to customeroverviewSubmitUri. The server's reply comes
        /// back as CustomerOverviewSubmitResponse, or null on any failure.
        /// </summary>
        public async Task<CustomerOverviewSubmitResponse> CustomerOverview_Submit(CustomerOverviewSubmitRequest payload, CookieContainer cookies)
        {
            try
            {
                CustomerOverviewSubmitResponse Res = new CustomerOverviewSubmitResponse();
                string Payload = Newtonsoft.Json.JsonConvert.SerializeObject(payload);
                var Content = new StringContent(Payload.ToString(), Encoding.UTF8, "application/json");
                JContainer jc = await DataService.PostDataFromService(customeroverviewSubmitUri, Content, cookies) as JContainer;

                if (jc != null)
                {
                    Res = jc.ToObject<CustomerOverviewSubmitResponse>();
                    return Res;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return null;
            }
        }

        #endregion 

        #region AddressValidation

        /// <summary>
        /// Posts the address to addressValidationUri. A null result does not say whether the
        /// address was rejected or the call failed.
        /// </summary>
        public async Task<AddressValidationResponse> InstallationAddressValidation(AddressValidationRequest payload, CookieContainer cookies)
        {
            try
            {
                AddressValidationResponse Res = new AddressValidationResponse();
                string Payload = Newtonsoft.Json.JsonConvert.SerializeObject(payload);
                var Content = new StringContent(Payload.ToString(), Encoding.UTF8, "application/json");
                JContainer jc = await DataService.PostDataFromService(addressValidationUri, Content, cookies) as JContainer;
                if (jc != null)
                {
                    Res = jc.ToObject<AddressValidationResponse>();
                    return Res;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return null;
            }
        }

        #endregion

        #region GetStateList

        /// <summary>
        /// Fetches the state list from stateListUri. The request model is posted as its JSON body,
        /// just as in the other methods.
        /// </summary>
        public async Task<GetStateListResponse> GetSateList(GetStateListRequest payload, CookieContainer cookies)
        {
            try
            {
                GetStateListResponse Res = new GetStateListResponse();
                string Payload = Newtonsoft.Json.JsonConvert.SerializeObject(payload);
                var Content = new StringContent(Payload.ToString(), Encoding.UTF8, "application/json");
                JContainer jc = await DataService.PostDataFromService(stateListUri, Content, cookies) as JContainer;
                if (jc != null)
                {
                    Res = jc.ToObject<GetStateListResponse>();
                    return Res;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return null;
            }
        }

        #endregion
    }
}
