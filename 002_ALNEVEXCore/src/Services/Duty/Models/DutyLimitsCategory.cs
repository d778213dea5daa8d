/*
 * Data-contract model of one duty category from the duty information JSON: name, icon, key, HTML
 * content and nested subcategories of the same type, so categories form a tree.
 */
using System.Runtime.Serialization;

namespace ALNEVEX.Core.Services.Duty.Models
{
    [DataContract]
    public class DutyLimitsCategory
    {
        [DataMember(Name = "name")]
        public string CategoryName
        {
            get;
            set;
        }

        [DataMember(Name = "icon")]
        public string CategoryIcon
        {
            get;
            set;
        }

        [DataMember(Name = "key")]
        public string CategoryKey
        {
            get;
            set;
        }

        /// <summary>
        /// Null when the JSON lacks htmlcontent; MapFromServiceDutyLimits then clears the entity's
        /// HTML columns.
        /// </summary>
        [DataMember(Name = "htmlcontent")]
        public DutyLimitsContent HtmlContent
        {
            get;
            set;
        }


        [DataMember(Name = "subcategories")]
        public DutyLimitsCategory[] SubCategories
        {
            get;
            set;
        }
    }
}
