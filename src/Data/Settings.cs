using System.Xml.Serialization;

namespace TorsaBex.Data
{
	/// <summary>
	/// Represents the settings provided to the client by the server
	/// </summary>
	[XmlRoot("settings")]
	public class Settings
	{
		/// <summary>
		/// Carried as an XML attribute of the settings element, so the value stays a single string.
		/// </summary>
		[XmlAttribute("gameData")]
		public string GameData { get; set; }
	}
}
