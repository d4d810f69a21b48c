/*
 * XML reply carrying a result attribute and a "settings" element, read by
 * ServiceClient.GetSettings. Failure responses are built with only a result, so Settings stays
 * null and callers must check Result before using it.
 */
using System.IO;
using System.Xml.Serialization;
using TorsaBex.Data;

namespace TorsaBex.Net {
    [XmlRoot("response")]
    public class SettingsResponse {
        [XmlAttribute("result")]
        public RequestResult Result { get; set; }

        [XmlElement("settings")]
        public Settings Settings { get; set; }

        public SettingsResponse() {
        }

        public SettingsResponse(RequestResult result, Settings settings = null) {
            Result = result;
            Settings = settings;
        }

        public string SerializeToString() {
            var serializer = new XmlSerializer(typeof (SettingsResponse));
            using (var stream = new MemoryStream()) {
                serializer.Serialize(stream, this);
                // Without this rewind ReadToEnd would start past the written data and return an
                // empty string.
                stream.Position = 0;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        /// <summary>
        /// XmlSerializer throws InvalidOperationException if the bytes are not a matching document.
        /// </summary>
        public static SettingsResponse Deserialize(byte[] data) {
            var serializer = new XmlSerializer(typeof (SettingsResponse));
            using (var stream = new MemoryStream(data)) {
                return (SettingsResponse) serializer.Deserialize(stream);
            }
        }
    }
}
