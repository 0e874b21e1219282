/*
 * Collects static helpers: a reflection copy of same-named properties into a new object, device
 * queries passed to a handler that InterfacesResolver resolves on every call, label text with bold
 * markup, Base64 and XML string conversion, and copies of HTTP request and response messages. The
 * copy helpers read the source message's body and build new content, so the copy can be sent or
 * stored apart from the original.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils.Extensions;
using System.Threading.Tasks;
using System.IO;
using System.Xml.Serialization;
using System;
using System.Text;
using System.Collections.Generic;
using System.Net.Http;

namespace ZalraLin.RenlaRia.Common.Utils
{
    public static class CommonUtils
    {
        /// <summary>
        /// Creates a T with its parameterless constructor. For each property TypeExt lists on T, it
        /// copies the value of the same-named property on o's runtime type, and unmatched
        /// properties keep their defaults.
        /// </summary>
        public static T ForceType<T, D>(this D o) where D : T
        {
            T dest = Activator.CreateInstance<T>();
            var typeSource = o.GetType();

            foreach (var p in TypeExt.GetProperties(dest.GetType()))
            {
                var ps = TypeExt.GetProperty(typeSource, p.Name);
                if (ps != null)
                    p.SetValue(dest, ps.GetValue(o));
            }

            return dest;
        }

        public static string GetDeviceModel() => InterfacesResolver.Resolve<Handlers.IDeviceHandler>().GetDeviceModel();

        public static Enumerators.DevicePlatformEnum GetPlatformName() => InterfacesResolver.Resolve<Handlers.IDeviceHandler>().GetPlatformName();

        public static string GetUniqueIdentifier() => InterfacesResolver.Resolve<Handlers.IDeviceHandler>().GetUniqueIdentifier();

        /// <summary>
        /// Example: items ("Hi", bold) and (" there", not bold) give "&lt;b&gt;Hi&lt;/b&gt; there",
        /// and a null labelStruct or List gives an empty string.
        /// </summary>
        public static string GetLabelStructValue(LabelStruct labelStruct)
        {
            var ret = string.Empty;

            if (labelStruct != null && labelStruct.List != null)
            {
                foreach (var i in labelStruct.List)
                {
                    var s = "{0}";
                    if (i.Bold)
                        s = "<b>" + s + "</b>";

                    ret += string.Format(s, i.Value);
                }
            }

            return ret;
        }

        public static string EncodeBase64(byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Malformed XML, or a root element that does not match T, makes Deserialize throw
        /// InvalidOperationException.
        /// </summary>
        public static T XmlDeserialize<T>(string strValue)
        {
            var s = new XmlSerializer(typeof(T));
            object res;
            using (TextReader sr = new StringReader(strValue))
            {
                res = s.Deserialize(sr);
            }

            return (T)res;
        }

        public static string XmlSerialize<T>(T obj)
        {
            var s = new XmlSerializer(typeof(T));

            using (var sw = new StringWriter())
            {
                s.Serialize(sw, obj);
                // The result's XML declaration names utf-16, the encoding StringWriter reports.
                return sw.ToString();
            }
        }

        /// <summary>
        /// Keeps the method, URI and headers. A body is copied only when it has a Content-Type; it
        /// is read as text and rebuilt as UTF-8 StringContent with the same media type.
        /// </summary>
        public static async Task<HttpRequestMessage> CloneRequest(HttpRequestMessage request)
        {
            var newRequest = new HttpRequestMessage(request.Method, request.RequestUri);

            //copy headers
            foreach (var header in request.Headers)
                newRequest.Headers.Add(header.Key, header.Value);

            if (request.Content != null && request.Content.Headers.ContentType != null)
            {
                var content = await request.Content.ReadAsStringAsync();
                var mediaType = request.Content.Headers.ContentType.MediaType;

                // StringContent already sets Content-Type with a UTF-8 charset, so the loop below
                // skips that header to avoid a duplicate.
                newRequest.Content = new StringContent(content, Encoding.UTF8, mediaType);

                //copy content headers
                foreach (var header in request.Content.Headers)
                    if (!header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                        newRequest.Content.Headers.Add(header.Key, header.Value);
            }

            return newRequest;
        }

        public static async Task<HttpResponseMessage> CloneResponse(HttpResponseMessage response)
        {
            var newResponse = new HttpResponseMessage(response.StatusCode);
            var ms = new MemoryStream();

            // TryAddWithoutValidation copies headers as they are, without the format checks Add
            // would apply.
            foreach (var header in response.Headers)
                newResponse.Headers.TryAddWithoutValidation(header.Key, header.Value);

            //copy content
            if (response.Content != null)
            {
                await response.Content.CopyToAsync(ms).ConfigureAwait(false);
                // Rewinds the buffer so the new StreamContent reads the body from its start, not
                // from its end.
                ms.Position = 0;

                newResponse.Content = new StreamContent(ms);

                //copy content headers
                foreach (var header in response.Content.Headers)
                    newResponse.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }

            return newResponse;
        }
    }
}
