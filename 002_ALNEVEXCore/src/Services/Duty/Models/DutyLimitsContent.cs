/*
 * HTML texts of one duty category, read from JSON keys: E feeds Eu, D feeds NonEu, and S1 to S6
 * keep their names. MapFromServiceDutyLimits copies them into the entity's HtmlEu, HtmlNonEu and
 * HtmlS1 to HtmlS6 columns.
 */
using System.Runtime.Serialization;

namespace ALNEVEX.Core.Services.Duty.Models
{
    [DataContract]
    public class DutyLimitsContent
    {
        [DataMember(Name = "E")]
        public string Eu
        {
            get;
            set;
        }

        [DataMember(Name = "D")]
        public string NonEu
        {
            get;
            set;
        }

        [DataMember(Name = "S1")]
        public string S1
        {
            get;
            set;
        }

        [DataMember(Name = "S2")]
        public string S2
        {
            get;
            set;
        }

        [DataMember(Name = "S3")]
        public string S3
        {
            get;
            set;
        }

        [DataMember(Name = "S4")]
        public string S4
        {
            get;
            set;
        }

        [DataMember(Name = "S5")]
        public string S5
        {
            get;
            set;
        }

        [DataMember(Name = "S6")]
        public string S6
        {
            get;
            set;
        }
    }
}
