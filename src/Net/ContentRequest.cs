/*
 * XML request carrying one contest id, written as a root "request" element with a "contestId"
 * child and sent by ServiceClient.GetAbout as raw bytes.
 */
using System.IO;
using System.Xml.Serialization;

namespace TorsaBex.Net {
    [XmlRoot("request")]
    public class ContentRequest {
        [XmlElement("contestId")]
        public int ContestId { get; set; }

        /// <summary>
        /// XmlSerializer requires this parameterless constructor to rebuild instances.
        /// </summary>
        public ContentRequest() {
        }

        public ContentRequest(int contestId) {
            ContestId = contestId;
        }

        public byte[] SerializeToBytes() {
            var serializer = new XmlSerializer(typeof (ContentRequest));
            using (var stream = new MemoryStream()) {
                serializer.Serialize(stream, this);
                // ToArray returns all bytes written regardless of the stream's position.
                return stream.ToArray();
            }
        }

        public static ContentRequest Deserialize(byte[] data) {
            var serializer = new XmlSerializer(typeof (ContentRequest));
            using (var stream = new MemoryStream(data)) {
                return (ContentRequest) serializer.Deserialize(stream);
            }
        }
    }
}
