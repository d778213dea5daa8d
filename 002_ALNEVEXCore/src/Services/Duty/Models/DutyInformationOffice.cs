/*
 * Holds an office's name, address, phone and email, with DataMember attributes giving the
 * lowercase keys used when the record is serialized as a data contract.
 */
using System.Runtime.Serialization;

namespace ALNEVEX.Core.Services.Duty.Models
{
	[DataContract()]
	public class DutyInformationOffice
	{
		[DataMember(Name = "name")]
		public string Name { get; set; }
		[DataMember(Name = "street")]
		public string Street { get; set; }
		[DataMember(Name = "zip")]
		public string Zip { get; set; }
		[DataMember(Name = "city")]
		public string City { get; set; }
		[DataMember(Name = "phone")]
		public string Phone { get; set; }
		[DataMember(Name = "email")]
		public string Email { get; set; }
	}
}
