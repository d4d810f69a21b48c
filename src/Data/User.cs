/*
 * Holds a user profile that XmlSerializer writes as attributes of a user element. Birthdate and
 * IpAddress are left out of the XML. Setting Birthdate also recomputes IsAgeOfMajority, and that
 * flag is serialized, so the age result travels without the date.
 */
using System;
using System.Xml.Serialization;

namespace TorsaBex.Data
{
	/// <summary>
	/// Represents a user profile in the persistence data store.
	/// </summary>
	[XmlRoot("user")]
	public class User
	{
		private DateTime BirthdateValue;

		[XmlAttribute("id")]
		public int Id { get; set; }

		[XmlAttribute("firstName")]
		public string FirstName { get; set; }

		[XmlAttribute("lastName")]
		public string LastName { get; set; }

		[XmlAttribute("emailAddress")]
		public string EmailAddress { get; set; }

		[XmlAttribute("postalCode")]
		public string PostalCode { get; set; }

		[XmlAttribute("isAgeOfMajority")]
		public bool IsAgeOfMajority { get; set; }

		[XmlIgnore]
		public DateTime Birthdate 
		{
			get
			{
				return BirthdateValue;
			}
			set
			{
				// Age is whole days since the date, divided by the mean Gregorian year and
				// truncated. For example, 6574 days / 365.2425 = 17.998 gives 17, so
				// IsAgeOfMajority is false. A later direct set of IsAgeOfMajority overrides this
				// result.
				float days = (float)(DateTime.Now - value).Days;
				int age = (int)(days / 365.2425f);
				IsAgeOfMajority = age >= 18;

				BirthdateValue = value;
			}
		}

		[XmlIgnore]
		public string IpAddress { get; set; }

		[XmlAttribute("contestId")]
		public int ContestId { get; set; }
	}
}
