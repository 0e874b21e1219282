/*
 * Serves a canned response from a JSON file embedded in this assembly and processes it the way the
 * response envelope is handled here. It requires connectivity, loads and logs the resource, and
 * deserializes it as BaseRenlaRiaResponse of T. On success it reports the invalid-data flag and
 * any return message, then returns the data; on failure it throws a service exception that wraps
 * the envelope.
 */
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZalraLin.RenlaRia.Common.Utils;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Handlers;

namespace ZalraLin.RenlaRia.Common.Managers
{
    public class MockManager
    {
        public static async Task<T> GetMockResponse<T>(string jsonName,string endpoint="") where T : IRenlaRiaResponse
        {
            if (!ConnectivityUtils.IsInternetConnectionAvailable())
            {
                // Without connectivity it throws a plain exception before any file is read.
                throw new Exception();
            }

            string strBasePath = "ZalraLin.RenlaRia.Common.Proxies.Mock.Json.";
            TypeInfo typeInfo = typeof(MockManager).GetTypeInfo();
            System.Reflection.Assembly assembly = typeInfo.Assembly;
            // The resource name is the namespace prefix followed by jsonName, so the file has to
            // be embedded under that prefix to be found.
            Stream stream = assembly.GetManifestResourceStream($"{strBasePath}{jsonName}");
            if (stream == null)
            {
                throw new Exception("Json file doesn't have build action: Embedded resource");
            }

            string text = string.Empty;
            using (var reader = new StreamReader(stream))
            {
                text = reader.ReadToEnd();
                // The endpoint is used only for this log line; an empty value is logged as
                // placeholder text.
                endpoint = string.Empty.Equals(endpoint) ? "Endpoint not specified" : endpoint;
                System.Console.WriteLine("MockManager: Request Endpoint -> " + endpoint);
                System.Console.WriteLine("MockManager: Response ->\n" + text);
            }

            // Parsing to a JObject first rejects malformed JSON before the typed deserialization
            // runs.
            JObject obj = JObject.Parse(text);

            var deserializedModel = JsonConvert.DeserializeObject<BaseRenlaRiaResponse<T>>(obj.ToString());
            if (deserializedModel.IsSuccess)
            {
                if (deserializedModel.Data != null)
                {
                    if (deserializedModel.Data.InvalidData != null)
                    {
                        InterfacesResolver.Resolve<ISemaphoreHandler>().NotifySemaphore((bool)deserializedModel.Data.InvalidData);
                    }
                }
                if (!string.IsNullOrWhiteSpace(deserializedModel.ReturnMessage))
                {
                    InterfacesResolver.Resolve<IAlertHandler>().ShowApiInfo(deserializedModel.ReturnMessage, !string.IsNullOrWhiteSpace(deserializedModel.ReturnMessage) ? InAppReviewManager.Instance : null);
                }
                // Data can be null at this point and is returned as it is.
                return deserializedModel.Data;

            }
            else
            {
                throw new RenlaRiaServicesException<T>(deserializedModel);
            }
        }
    }
}
