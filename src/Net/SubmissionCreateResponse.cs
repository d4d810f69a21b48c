/*
 * XML reply to a submission create call holding only a result attribute. ServiceClient also
 * constructs one directly with NoInternet or Error when the request throws a WebException.
 */
using System.IO;
using System.Xml.Serialization;

namespace TorsaBex.Net {
    [XmlRoot("response")]
    public class SubmissionCreateResponse {
        [XmlAttribute("result")]
        public RequestResult Result { get; set; }

        /// <summary>
        /// Required by XmlSerializer.
        /// </summary>
        public SubmissionCreateResponse() {
        }

        public SubmissionCreateResponse(RequestResult result) {
            Result = result;
        }

        public string SerializeToString() {
            var serializer = new XmlSerializer(typeof (SubmissionCreateResponse));
            using (var stream = new MemoryStream()) {
                serializer.Serialize(stream, this);
                // Rewinds so the reader sees the document; left at the end, ReadToEnd would return
                // nothing.
                stream.Position = 0;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        public static SubmissionCreateResponse Deserialize(byte[] data) {
            var serializer = new XmlSerializer(typeof (SubmissionCreateResponse));
            using (var stream = new MemoryStream(data)) {
                return (SubmissionCreateResponse) serializer.Deserialize(stream);
            }
        }
    }
}
