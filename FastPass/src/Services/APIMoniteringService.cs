/*
 * Records timing and payload details for each outgoing service call and posts them to a monitoring
 * database without blocking the caller. recordAPITime hands an APICall to a background task, which
 * runs saveToFireBase. saveToFireBase computes the elapsed time and fills in a missing user email
 * by searching the request JSON. It then writes the record under API, then the environment, then
 * the user key, then the API name. In PROD the stored request is reduced to its transaction id,
 * and the response is kept only when an exception occurred.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FastPass.Models;
using Newtonsoft.Json;
using System.Net.Http;
using FastPass.Utilities;
using System.Threading.Tasks;

namespace FastPass.Services
{
    public static class APIMoniteringService
    {
        /// <summary>
        /// Returns at once, so the caller never waits for the database write and never sees its
        /// errors. The APICall is passed as task state, so each task works on the object it was
        /// given.
        /// </summary>
        public static void recordAPITime( APICall apicallObj)
        {
           
            // StartNew queues the work on the thread pool; the returned task is not kept or
            // awaited.
            System.Threading.Tasks.Task.Factory.StartNew((obj) => {
            APICall message = (APICall)obj;
                saveToFireBase(message);
            }, apicallObj);
        }

        public static void saveToFireBase(APICall apicallObj)
        {
            try
            {
                // The elapsed time is stored in milliseconds, e.g. a request at 10:00:00.000
                // answered at 10:00:01.250 gives 1250.
                double responseTime = (apicallObj.responseTimeStamp - apicallObj.requestTimeStamp).TotalMilliseconds;
                apicallObj.responseTime = responseTime;
                apicallObj.ServiceRequestTime = System.DateTime.Now;
                var firebaseObj = new FirebaseDB(SellaRen.MonitoringUri);
            
                var fbAPI = firebaseObj.Node("API");
                
                // Records default to the UAT branch and are moved to PROD only by the environment
                // check below.
                var fb = fbAPI.Node("UAT");
                
                if (string.IsNullOrEmpty(apicallObj.userEmail))
                {
                apicallObj.userEmail = getUserEmail(apicallObj.request);
                }

                // The comparison ignores case, since the environment is upper-cased first. The
                // request is replaced before serialization, so only the transaction id (or "0") is
                // stored, and successful responses are blanked.
                if (apicallObj.Environment.ToUpper() == "PROD")
                {
                    apicallObj.request = getTransactionID(apicallObj.request);
                    if (!apicallObj.ExceptionOccured)
                    {
                        apicallObj.response = "";
                    }
                    fb = fbAPI.Node("PROD");
                }
                var userKey = apicallObj.userEmail;
                // Only the part before '@' becomes the node key, e.g. "USER@HOST" becomes "USER".
                // A value without '@' is used whole.
                if (apicallObj.userEmail.IndexOf('@') != -1)
                {
                    userKey = apicallObj.userEmail.Substring(0, apicallObj.userEmail.IndexOf('@'));
                }
                var fbUser = fb.Node(userKey);
                var fbApiName = fbUser.Node(apicallObj.ApiName);

                var Json = JsonConvert.SerializeObject(apicallObj);

                fbApiName.Post(Json);
            }
            catch (Exception ex)
            {
  
            }
        }
        /// <summary>
        /// Looks for a top-level "TransactionDetail" object and returns its "TransactionId".
        /// Returns "0" when the key is absent or the JSON cannot be parsed as the expected
        /// dictionaries.
        /// </summary>
        public static string getTransactionID(string jsonReq)
        {
            string txnID = "0";
            try
            {
                var ReqObjects = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonReq);
                foreach (var item in ReqObjects.Keys)
                {
                    if (item.Trim() == "TransactionDetail")
                    {

                        var myobject = ReqObjects[item.Trim()].ToString();
                        Dictionary<string, string> txnObjects = JsonConvert.DeserializeObject<Dictionary<string, string>>(myobject);

                        if (txnObjects.Keys.Contains("TransactionId"))
                        {
                            txnID = txnObjects["TransactionId"];
                        }
                        //parse and get the transaction Detail
                    }
                }
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
            }
            return txnID;
        }
        /// <summary>
        /// Searches the top level and then one level down for a "SourceEntryPerson" object with an
        /// "Email" entry, returning the first match upper-cased. A parse failure at any point stops
        /// the search and returns an empty string.
        /// </summary>
        public static string getUserEmail(string jsonReq)
        {
            string userId = "";
            try
            {
                var ReqObjects = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonReq);
                
                //first level
                foreach (var item in ReqObjects.Keys)
                {
                    if (item.Trim() == "SourceEntryPerson")
                    {

                        var myobject = ReqObjects[item.Trim()].ToString();
                        Dictionary<string, string> txnObjects = JsonConvert.DeserializeObject<Dictionary<string, string>>(myobject);

                        if (txnObjects.Keys.Contains("Email"))
                        {
                            userId = txnObjects["Email"].ToUpper();
                            return userId; ;
                        }
                    }
                    else
                    {

                        // Every other top-level value is re-serialized and parsed as an object, so
                        // that its direct children can be checked for "SourceEntryPerson".
                        var myobject = ReqObjects[item.Trim()].ToString();
                        var location = JsonConvert.DeserializeObject<Dictionary<string, object>>(myobject);
                        foreach (var item1 in location.Keys)
                        {
                            if (item1.Trim() == "SourceEntryPerson")
                            {

                                var myobject1 = location[item1.Trim()].ToString();
                                Dictionary<string, string> txnObjects = JsonConvert.DeserializeObject<Dictionary<string, string>>(myobject1);

                                if (txnObjects.Keys.Contains("Email"))
                                {
                                    userId = txnObjects["Email"].ToUpper();
                                    return userId; ;
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
            }
            return userId;
        }
    }
}
