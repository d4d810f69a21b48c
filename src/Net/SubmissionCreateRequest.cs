/*
 * XML request wrapping one Submission under a "request" root with a "submission" element, posted
 * by ServiceClient to submissions/create. The serializable members of Submission decide what that
 * element contains.
 */
using System.IO;
using System.Xml.Serialization;
using TorsaBex.Data;

namespace TorsaBex.Net {
    [XmlRoot("request")]
    public class SubmissionCreateRequest {
        [XmlElement("submission")]
        public Submission Submission { get; set; }

        /// <summary>
        /// Parameterless constructor XmlSerializer needs for Deserialize.
        /// </summary>
        public SubmissionCreateRequest() {
        }

        public SubmissionCreateRequest(Submission submission) {
            Submission = submission;
        }

        public byte[] SerializeToBytes() {
            var serializer = new XmlSerializer(typeof (SubmissionCreateRequest));
            using (var stream = new MemoryStream()) {
                serializer.Serialize(stream, this);
                // Copies all written bytes out before the stream is disposed.
                return stream.ToArray();
            }
        }

        public static SubmissionCreateRequest Deserialize(byte[] data) {
            var serializer = new XmlSerializer(typeof (SubmissionCreateRequest));
            using (var stream = new MemoryStream(data)) {
                return (SubmissionCreateRequest) serializer.Deserialize(stream);
            }
        }
    }
}
