/*
 * Holds one country's data-contract record: a code, a name, an "eu" string and sixteen category
 * values, each read and written as a string and stored as a CountryHTMLType. For each category, a
 * string property is the serialized member, and its getter and setter convert to and from a typed
 * enum property that the rest of the code reads. Both the constructor and the deserializing hook
 * call Initialize, so every category starts as NonEu however the object is created. A key missing
 * from the incoming data therefore leaves that category at NonEu.
 */
using System;
using ALNEVEX.Core.Helpers;
using System.Runtime.Serialization;

namespace ALNEVEX.Core.Services.Duty.Models {
    /// <summary>
    /// Only members marked with DataMember take part in serialization, so the enum-typed properties
    /// are never written out directly.
    /// </summary>
    [DataContract]
    public class Country {

        [DataMember(Name = "code")]
        public string Code { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Eu is kept as the raw string from the data and is not converted to an enum.
        /// </summary>
        [DataMember(Name = "eu")]
        public string Eu { get; set; }

        /// <summary>
        /// The getter returns the string form of TobaccoHtmlType through EnumConversionHelper, and
        /// the setter parses the incoming string with ToEnum. The string value is not stored
        /// anywhere, so reading it back yields the helper's string form of the enum, not the exact
        /// text that was set.
        /// </summary>
        [DataMember(Name = "rauchwaren")]
        public String TobaccoHtmlTypeString { get { return EnumConversionHelper.ToEnumString(TobaccoHtmlType); } set { TobaccoHtmlType = value.ToEnum<CountryHTMLType>(); } }
        /// <summary>
        /// This is the stored value that the string property reads and writes; code should use this
        /// property rather than the string.
        /// </summary>
        public CountryHTMLType TobaccoHtmlType { get; set; }

        [DataMember(Name = "alkohol")]
        public String AlcoholHtmlTypeString { get { return EnumConversionHelper.ToEnumString(AlcoholHtmlType); } set { AlcoholHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType AlcoholHtmlType { get; set; }

        [DataMember(Name = "medikamente")]
        public String MedicationHtmlTypeString { get { return EnumConversionHelper.ToEnumString(MedicationHtmlType); } set { MedicationHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType MedicationHtmlType { get; set; }

        [DataMember(Name = "hunde_hauskatzen")]
        public String Dogs_petcatsHtmlTypeString { get { return EnumConversionHelper.ToEnumString(Dogs_petcatsHtmlType); } set { Dogs_petcatsHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType Dogs_petcatsHtmlType { get; set; }

        [DataMember(Name = "voegel")]
        public String BirdsHtmlTypeString { get { return EnumConversionHelper.ToEnumString(BirdsHtmlType); } set { BirdsHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType BirdsHtmlType { get; set; }

        [DataMember(Name = "andere_heimtiere")]
        public String Other_petsHtmlTypeString { get { return EnumConversionHelper.ToEnumString(Other_petsHtmlType); } set { Other_petsHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType Other_petsHtmlType { get; set; }

        /// <summary>
        /// The same string-to-enum pairing is repeated for every category down to the duty-free
        /// one. A new category needs a DataMember string property, an enum property and a default
        /// in Initialize.
        /// </summary>
        [DataMember(Name = "futtermittel")]
        public String FeedstuffHtmlTypeString { get { return EnumConversionHelper.ToEnumString(FeedstuffHtmlType); } set { FeedstuffHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType FeedstuffHtmlType { get; set; }

        [DataMember(Name = "fleisch")]
        public String MeatHtmlTypeString { get { return EnumConversionHelper.ToEnumString(MeatHtmlType); } set { MeatHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType MeatHtmlType { get; set; }

        [DataMember(Name = "obst")]
        public String FruitsHtmlTypeString { get { return EnumConversionHelper.ToEnumString(FruitsHtmlType); } set { FruitsHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType FruitsHtmlType { get; set; }

        [DataMember(Name = "pflanzen")]
        public String VegetablesHtmlTypeString { get { return EnumConversionHelper.ToEnumString(VegetablesHtmlType); } set { VegetablesHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType VegetablesHtmlType { get; set; }

        [DataMember(Name = "artengesch")]
        public String Species_protectionHtmlTypeString { get { return EnumConversionHelper.ToEnumString(Species_protectionHtmlType); } set { Species_protectionHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType Species_protectionHtmlType { get; set; }

        [DataMember(Name = "pyro")]
        public String PyroHtmlTypeString { get { return EnumConversionHelper.ToEnumString(PyroHtmlType); } set { PyroHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType PyroHtmlType { get; set; }

        [DataMember(Name = "waffen")]
        public String WeaponsHtmlTypeString { get { return EnumConversionHelper.ToEnumString(WeaponsHtmlType); } set { WeaponsHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType WeaponsHtmlType { get; set; }

        [DataMember(Name = "faelschungen")]
        public String ForgeryHtmlTypeString { get { return EnumConversionHelper.ToEnumString(ForgeryHtmlType); } set { ForgeryHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType ForgeryHtmlType { get; set; }

        [DataMember(Name = "bargeld")]
        public String CashHtmlTypeString { get { return EnumConversionHelper.ToEnumString(CashHtmlType); } set { CashHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType CashHtmlType { get; set; }

        [DataMember(Name = "zollfreigrenze")]
        public String Dutyfree_frontierHtmlTypeString { get { return EnumConversionHelper.ToEnumString(Dutyfree_frontierHtmlType); } set { Dutyfree_frontierHtmlType = value.ToEnum<CountryHTMLType>(); } }
        public CountryHTMLType Dutyfree_frontierHtmlType { get; set; }

        /// <summary>
        /// New instances get the NonEu defaults before any property is assigned.
        /// </summary>
        public Country() {
            Initialize();
        }

        /// <summary>
        /// A DataContract serializer can create the object without running the constructor. This
        /// hook runs before member values are assigned, so the defaults are still applied and keys
        /// in the data then overwrite them.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializing(StreamingContext context) {
            Initialize();
        }

        /// <summary>
        /// Every category property is assigned here, so a category left out would keep its enum
        /// default value instead of NonEu.
        /// </summary>
        private void Initialize() {
            // set "not EU" as default HTML type:
            AlcoholHtmlType = CountryHTMLType.NonEu;
            MedicationHtmlType = CountryHTMLType.NonEu;
            Dogs_petcatsHtmlType = CountryHTMLType.NonEu;
            BirdsHtmlType = CountryHTMLType.NonEu;
            Other_petsHtmlType = CountryHTMLType.NonEu;
            FeedstuffHtmlType = CountryHTMLType.NonEu;
            MeatHtmlType = CountryHTMLType.NonEu;
            FruitsHtmlType = CountryHTMLType.NonEu;
            VegetablesHtmlType = CountryHTMLType.NonEu;
            Species_protectionHtmlType = CountryHTMLType.NonEu;
            PyroHtmlType = CountryHTMLType.NonEu;
            WeaponsHtmlType = CountryHTMLType.NonEu;
            ForgeryHtmlType = CountryHTMLType.NonEu;
            CashHtmlType = CountryHTMLType.NonEu;
            Dutyfree_frontierHtmlType = CountryHTMLType.NonEu;
            // Tobacco is set last even though it is declared first; the assignments are
            // independent, so their order has no effect.
            TobaccoHtmlType = CountryHTMLType.NonEu;
        }
    }
}
