/*
 * Posts XML-serialized request objects to endpoints under a base URL and turns the raw reply bytes
 * back into typed responses. Each public call follows the same path: serialize the request, send
 * it to a fixed relative path through SendRequest, then deserialize the body. A WebException
 * becomes a response carrying only a result code, NoInternet when name resolution failed and Error
 * otherwise. Other exceptions, such as a malformed reply failing deserialization, reach the
 * caller. The Async variants only run the synchronous call on a task-pool thread.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace TorsaBex.Net {
    public class ServiceClient {
        #region Private Properties

        /// <summary>
        /// Base address without a trailing slash, since SendRequest inserts one: "base" plus
        /// "users/create" gives "base/users/create".
        /// </summary>
        private string Url;
        private string PublicKey;

        #endregion

        #region Constructors

        public ServiceClient(string url, string publicKey) {
            Url = url;
            PublicKey = publicKey;
        }

        #endregion

        #region Public Methods

        public SettingsResponse GetSettings(SettingsRequest request) {
            try {
                var responseData = SendRequest("content/get/settings", request.SerializeToBytes());
                return SettingsResponse.Deserialize(responseData);
            }
            catch (WebException ex) {
                // Closes any error response so its connection is released before returning.
                ex.Response?.Close();
                // Example: an unresolvable host name yields NoInternet, while a timeout or an
                // error status from the server yields Error.
                if (ex.Status == WebExceptionStatus.NameResolutionFailure) {
                    return new SettingsResponse(RequestResult.NoInternet);
                }
                return new SettingsResponse(RequestResult.Error);
            }
        }

        public ContentResponse GetAbout(ContentRequest request) {
            try {
                var responseData = SendRequest("content/get/about", request.SerializeToBytes());
                return ContentResponse.Deserialize(responseData);
            }
            catch (WebException ex) {
                ex.Response?.Close();
                if (ex.Status == WebExceptionStatus.NameResolutionFailure) {
                    return new ContentResponse(RequestResult.NoInternet);
                }
                return new ContentResponse(RequestResult.Error);
            }
        }

        public Task<ContentResponse> GetAboutAsync(ContentRequest request) {
            // The task wraps GetAbout, so network errors complete it with a failure-result
            // response rather than faulting it.
            return Task.Factory.StartNew(() => GetAbout(request));
        }

        public SubmissionCreateResponse Create(SubmissionCreateRequest request) {
            try {
                var responseData = SendRequest("submissions/create", request.SerializeToBytes());
                return SubmissionCreateResponse.Deserialize(responseData);
            }
            catch (WebException ex) {
                ex.Response?.Close();
                if (ex.Status == WebExceptionStatus.NameResolutionFailure) {
                    return new SubmissionCreateResponse(RequestResult.NoInternet);
                }
                return new SubmissionCreateResponse(RequestResult.Error);
            }
        }

        public Task<SubmissionCreateResponse> CreateAsync(SubmissionCreateRequest request) {
            return Task.Factory.StartNew(() => Create(request));
        }

        /// <summary>
        /// Overload chosen by request type; users/create replies carry a userId attribute.
        /// </summary>
        public UserCreateResponse Create(UserCreateRequest request) {
            try {
                var responseData = SendRequest("users/create", request.SerializeToBytes());
                return UserCreateResponse.Deserialize(responseData);
            }
            catch (WebException ex) {
                ex.Response?.Close();
                if (ex.Status == WebExceptionStatus.NameResolutionFailure) {
                    return new UserCreateResponse(RequestResult.NoInternet);
                }
                return new UserCreateResponse(RequestResult.Error);
            }
        }

        public Task<UserCreateResponse> CreateAsync(UserCreateRequest request) {
            return Task.Factory.StartNew(() => Create(request));
        }

        #endregion

        #region Private Methods

        private byte[] SendRequest(string path, byte[] data) {
            var url = Url + "/" + path;

            var webRequest = WebRequest.Create(url);
            webRequest.Method = "POST";
            // ContentLength must be set before the request stream is opened, and it matches the
            // bytes written below.
            webRequest.ContentLength = data.Length;
            webRequest.ContentType = "application/x-www-form-urlencoded";
            using (var dataStream = webRequest.GetRequestStream()) {
                dataStream.Write(data, 0, data.Length);
            }

            // GetResponse throws WebException for failed statuses, which the public methods turn
            // into result codes.
            using (var response = webRequest.GetResponse()) {
                using (var dataStream = response.GetResponseStream()) {
                    using (var memStream = new MemoryStream()) {
                        // The whole body is buffered into memory before returning.
                        dataStream.CopyTo(memStream);
                        return memStream.ToArray();
                    }
                }
            }
        }

        #endregion
    }
}
