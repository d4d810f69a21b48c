/*
 * XML request wrapping one User under a "request" root with a "user" element, posted by
 * ServiceClient to users/create.
 */
using System.IO;
using System.Xml.Serialization;
using TorsaBex.Data;

namespace TorsaBex.Net {
    [XmlRoot("request")]
    public class UserCreateRequest {
        [XmlElement("user")]
        public User User { get; set; }

        /// <summary>
        /// Kept for XmlSerializer, which constructs instances through it.
        /// </summary>
        public UserCreateRequest() {
        }

        public UserCreateRequest(User user) {
            User = user;
        }

        public byte[] SerializeToBytes() {
            var serializer = new XmlSerializer(typeof (UserCreateRequest));
            using (var stream = new MemoryStream()) {
                serializer.Serialize(stream, this);
                // ToArray copies the full written content before disposal.
                return stream.ToArray();
            }
        }

        public static UserCreateRequest Deserialize(byte[] data) {
            var serializer = new XmlSerializer(typeof (UserCreateRequest));
            using (var stream = new MemoryStream(data)) {
                // XmlSerializer throws InvalidOperationException on malformed input instead of
                // returning null.
                return (UserCreateRequest) serializer.Deserialize(stream);
            }
        }
    }
}
