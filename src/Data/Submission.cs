using System;
using System.Xml.Serialization;

namespace TorsaBex.Data
{
	/// <summary>
	/// Represents a question submission in the persistence data store.
	/// </summary>
	[XmlRoot("submission")]
	public class Submission
	{
		/// <summary>
		/// Attributes map to XML attributes, while members with no attribute, such as
		/// SubmissionDate, become child elements.
		/// </summary>
		[XmlAttribute("id")]
		public int Id { get; set; }

		/// <summary>
		/// Excluded from XML, so it is never sent or read through serialization.
		/// </summary>
		[XmlIgnore]
		public string IpAddress { get; set; }

		[XmlAttribute("question")]
		public string Question { get; set; }

		[XmlAttribute("userId")]
		public int UserId { get; set; }

		public DateTime SubmissionDate { get; set; }
	}
}
