/*
 * Data-contract model of one overview entry: a name, a text value and a display flag, each bound
 * to the JSON key named in its attribute.
 */
using System.Runtime.Serialization;

namespace ALNEVEX.Core.Services.Overviews.Models
{
    [DataContract]
    public class Overview
    {
        [DataMember(Name ="overviewName")]
        public string OverviewName {
            get;
            set;
        }

        [DataMember(Name = "overivewValue")]
        public string OverviewValue
        {
            get;
            set;
        }

        [DataMember(Name ="showOverview")]
        public bool ShowOverview
        {
            get;
            set;
        }
    }
}
