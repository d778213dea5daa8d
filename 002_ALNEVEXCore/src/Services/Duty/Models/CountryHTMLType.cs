/*
 * Country classification whose members serialize through their EnumMember values as short codes:
 * "E" for Eu, "D" for NonEu, and "S1" to "S6" for the rest.
 */
using System.Runtime.Serialization;

namespace ALNEVEX.Core.Services.Duty.Models
{
	[DataContract]
	public enum CountryHTMLType 
	{
		[EnumMember(Value = "E")]Eu,
		[EnumMember(Value = "D")]NonEu,
		[EnumMember(Value = "S1")]S1,
		[EnumMember(Value = "S2")]S2,
		[EnumMember(Value = "S3")]S3,
		[EnumMember(Value = "S4")]S4,
		[EnumMember(Value = "S5")]S5,
		[EnumMember(Value = "S6")]S6
	}
}
