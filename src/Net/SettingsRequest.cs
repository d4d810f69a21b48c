/*
 * XML request carrying one contest id, sent by ServiceClient.GetSettings. With no XmlRoot
 * attribute its root element takes the class name, SettingsRequest, unlike the "request" root of
 * the other requests.
 */
using System.IO;
using System.Xml.Serialization;

namespace TorsaBex.Net {
    public class SettingsRequest {
        [XmlElement("contestId")]
        public int ContestId { get; set; }

        /// <summary>
        /// Needed by XmlSerializer when deserializing.
        /// </summary>
        public SettingsRequest() {
        }

        public SettingsRequest(int contestId) {
            ContestId = contestId;
        }

        public byte[] SerializeToBytes() {
            var serializer = new XmlSerializer(typeof (SettingsRequest));
            using (var stream = new MemoryStream()) {
                serializer.Serialize(stream, this);
                // Returns every byte written, independent of position.
                return stream.ToArray();
            }
        }

        public static SettingsRequest Deserialize(byte[] data) {
            var serializer = new XmlSerializer(typeof (SettingsRequest));
            using (var stream = new MemoryStream(data)) {
                return (SettingsRequest) serializer.Deserialize(stream);
            }
        }
    }
}
