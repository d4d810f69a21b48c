/*
 * XML reply to a user create call with result and userId attributes, both read from the "response"
 * root.
 */
using System.IO;
using System.Xml.Serialization;

namespace TorsaBex.Net {
    [XmlRoot("response")]
    public class UserCreateResponse {
        [XmlAttribute("result")]
        public RequestResult Result { get; set; }

        [XmlAttribute("userId")]
        public int UserId { get; set; }

        public UserCreateResponse() {
        }

        /// <summary>
        /// ServiceClient uses this with only a result on failure, so userId then keeps its default
        /// of 0.
        /// </summary>
        public UserCreateResponse(RequestResult result, int userId = 0) {
            Result = result;
            UserId = userId;
        }

        public string SerializeToString() {
            var serializer = new XmlSerializer(typeof (UserCreateResponse));
            using (var stream = new MemoryStream()) {
                serializer.Serialize(stream, this);
                // Rewinds before reading; otherwise the reader starts at the end and yields an
                // empty string.
                stream.Position = 0;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        public static UserCreateResponse Deserialize(byte[] data) {
            var serializer = new XmlSerializer(typeof (UserCreateResponse));
            using (var stream = new MemoryStream(data)) {
                return (UserCreateResponse) serializer.Deserialize(stream);
            }
        }
    }
}
