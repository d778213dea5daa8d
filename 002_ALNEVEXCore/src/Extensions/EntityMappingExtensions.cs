/*
 * Copies service-layer models into their database entity counterparts by assigning each field onto
 * an existing entity instance. The same entity can therefore be filled when first created or
 * refreshed later from newer service data. Each method changes the target and returns nothing. The
 * source must not be null, because every method reads from it without a check. Most fields keep
 * their names, but the country mapping drops the HtmlType suffix and the duty-limits mapping
 * flattens a nested content object into separate entity columns.
 */
using System;
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Core.Services.Calculators.Models;
using ALNEVEX.Core.Services.Duty.Models;
using ALNEVEX.Core.Services.Offices.Models;
using ALNEVEX.Core.Services.Overviews.Models;

namespace ALNEVEX.Core.Extensions
{
    public static class EntityMappingExtensions
    {
        /// <summary>
        /// Id is copied too, so the entity's identity follows the service office rather than
        /// whatever the entity held before.
        /// </summary>
        public static void MapFromServiceOffice(this OfficeEntity self, Office office)
        {
            self.Type = office.Type;
            self.ShortLabel = office.ShortLabel;
            self.Id = office.Id;
            self.LongName = office.LongName;
            self.State = office.State;
            self.Zip = office.Zip;
            self.City = office.City;
            self.Street = office.Street;
            self.AreaCode = office.AreaCode;
            self.Phone = office.Phone;
            self.Fax = office.Fax;
            self.BankCode = office.BankCode;
            self.BankName = office.BankName;
            self.Giro = office.Giro;
            self.Bic = office.Bic;
            self.Iban = office.Iban;
            self.Dvr = office.Dvr;
            self.OpeningHours = office.OpeningHours;
            self.ImageUrl = office.ImageUrl;
            self.Latitude = office.Latitude;
            self.Longitude = office.Longitude;
        }

        /// <summary>
        /// Each *HtmlType property of the service country lands in the entity property without that
        /// suffix; for example, TobaccoHtmlType goes into Tobacco.
        /// </summary>
        public static void MapFromServiceCountry(this CountryEntity self, Country c)
        {
            self.Code = c.Code;
            self.Name = c.Name;
            self.Eu = c.Eu;
            self.Tobacco = c.TobaccoHtmlType;
            self.Alcohol = c.AlcoholHtmlType;
            self.Medication = c.MedicationHtmlType;
            self.Dogs_petcats = c.Dogs_petcatsHtmlType;
            self.Birds = c.BirdsHtmlType;
            self.Other_pets = c.Other_petsHtmlType;
            self.Feedstuff = c.FeedstuffHtmlType;
            self.Meat = c.MeatHtmlType;
            self.Fruits = c.FruitsHtmlType;
            self.Vegetables = c.VegetablesHtmlType;
            self.Species_protection = c.Species_protectionHtmlType;
            self.Pyro = c.PyroHtmlType;
            self.Weapons = c.WeaponsHtmlType;
            self.Forgery = c.ForgeryHtmlType;
            self.Cash = c.CashHtmlType;
            self.Dutyfree_frontier = c.Dutyfree_frontierHtmlType;
        }

        /// <summary>
        /// Only the category's own fields are copied; SubCategories is not carried over to the
        /// entity.
        /// </summary>
        public static void MapFromServiceDutyLimits(this DutyLimitsEntity self, DutyLimitsCategory d)
        {
            self.CategoryName = d.CategoryName;
            self.CategoryIcon = d.CategoryIcon;
            self.CategoryKey = d.CategoryKey;

            // Flattens the nested content into the entity: Eu goes to HtmlEu, NonEu goes to
            // HtmlNonEu, and S1 to S6 go to HtmlS1 to HtmlS6.
            if (d.HtmlContent != null)
            {
                self.HtmlEu = d.HtmlContent.Eu;
                self.HtmlNonEu = d.HtmlContent.NonEu;
                self.HtmlS1 = d.HtmlContent.S1;
                self.HtmlS2 = d.HtmlContent.S2;
                self.HtmlS3 = d.HtmlContent.S3;
                self.HtmlS4 = d.HtmlContent.S4;
                self.HtmlS5 = d.HtmlContent.S5;
                self.HtmlS6 = d.HtmlContent.S6;
            }
            else
            {
                // Clearing every column when there is no content keeps a re-mapped entity from
                // holding HTML left over from an earlier mapping.
                self.HtmlEu = null;
                self.HtmlNonEu = null;
                self.HtmlS1 = null;
                self.HtmlS2 = null;
                self.HtmlS3 = null;
                self.HtmlS4 = null;
                self.HtmlS5 = null;
                self.HtmlS6 = null;
            }
        }

        public static void MapFromServiceDutyInformationOffice(this DutyInformationOfficeEntity self, DutyInformationOffice o)
        {
            self.Name = o.Name;
            self.Street = o.Street;
            self.Zip = o.Zip;
            self.City = o.City;
            self.Phone = o.Phone;
            self.Email = o.Email;
        }

        public static void MapFromServiceGrossNetYear(this GrossNetYearEntity self, GrossNetYear y)
        {
            self.ServiceId = y.ServiceId;
            self.Name = y.Name;
            self.HasCommuterAllowance = y.HasCommuterAllowance;
            self.HasFamilyBonusChildAllowance = y.HasFamilyBonusChildAllowance;
            self.HasFamilyBonus = y.HasFamilyBonus;
        }

        /// <summary>
        /// The three overview fields are copied as they are, including the ShowOverview flag that
        /// decides visibility downstream.
        /// </summary>
        public static void MapFromServiceOverview(this OverviewEntity self, Overview y)
        {
            self.OverviewName = y.OverviewName;
            self.OverviewValue = y.OverviewValue;
            self.ShowOverview = y.ShowOverview;
        }
    }
}
