/*
 * XML reply to an about-content request: a "response" root whose result and content are both
 * attributes. ServiceClient builds one from reply bytes, or directly with only a result when the
 * request failed, which leaves Content null.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace TorsaBex.Net {
    [XmlRoot("response")]
    public class ContentResponse {
        [XmlAttribute("result")]
        public RequestResult Result { get; set; }

        [XmlAttribute("content")]
        public String Content { get; set; }

        public ContentResponse() {
        }

        public ContentResponse(RequestResult result, string content = null) {
            Result = result;
            Content = content;
        }

        public string SerializeToString() {
            var serializer = new XmlSerializer(typeof (ContentResponse));
            using (var stream = new MemoryStream()) {
                serializer.Serialize(stream, this);
                // Rewinds after serializing; without it the reader would start at the end and
                // return an empty string.
                stream.Position = 0;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        public static ContentResponse Deserialize(byte[] data) {
            var serializer = new XmlSerializer(typeof (ContentResponse));
            using (var stream = new MemoryStream(data)) {
                return (ContentResponse) serializer.Deserialize(stream);
            }
        }
    }
}
