/*
 * Renders one duty-limits category as an HTML page. An embedded template is loaded, its content
 * and title placeholders are filled, and the result is exposed as HtmlSource for a web view, with
 * the country's icon and name alongside. Everything is rebuilt from the DutyLimits setter, while
 * the Country setter only stores its value. A caller must therefore assign Country first for the
 * country-specific HTML to be chosen.
 */
using System;
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Core.Services.Duty.Models;
using ALNEVEX.Extensions;
using ALNEVEX.Helpers;
using ALNEVEX.Mvvm;
using Xamarin.Forms;
using System.Text;
using System.IO;
using System.Reflection;
using ALNEVEX.Analytics;

namespace ALNEVEX.ViewModels.Duty
{
	public class DutyLimitsDetailsViewModel : ViewModel
	{
		private string _title;
		public string Title {
			get { 
				return _title; 
			}
			set { 
				SetProperty (ref _title, value);
			}
		}

		private HtmlWebViewSource _htmlSource;
		public HtmlWebViewSource HtmlSource {
			get { 
				return _htmlSource; 
			}
			set { 
				SetProperty (ref _htmlSource, value);
			}
		}

		private CountryEntity _country;
		public CountryEntity Country {
			get { 
				return _country; 
			}
			set { 
				_country = value;
			}
		}

		private string _countryIcon;
		public string CountryIcon {
			get { 
				return _countryIcon; 
			}
			set { 
				SetProperty (ref _countryIcon, value);
			}
		}

		private string _countryName;
		public string CountryName {
			get { 
				return _countryName; 
			}
			set { 
				SetProperty (ref _countryName, value);
			}
		}

		private DutyLimitsEntity _dutyLimits;
		public DutyLimitsEntity DutyLimits {
			get { 
				return _dutyLimits; 
			}
			// Setting this triggers the full rebuild; a Country assigned afterwards changes
			// neither the HTML nor the icon and name.
			set { 
				_dutyLimits = value;
				Update ();
			}
		}

		private void Update() {
			var assembly = this.GetType ().GetTypeInfo ().Assembly;
			Stream stream = assembly.GetManifestResourceStream ("ALNEVEX.Resources.Templates.DutyLimitsTemplate.html");

			string text = "";
			// The template is read as UTF-16 (Encoding.Unicode), so the embedded file must be
			// stored in that encoding.
			using (var reader = new System.IO.StreamReader (stream, Encoding.Unicode)) {
				text = reader.ReadToEnd ();
			}

			// Without both a country and a category, the Non-EU content is used.
			CountryHTMLType countryHTMLType = CountryHTMLType.NonEu;

			if (Country != null && DutyLimits != null) {
				countryHTMLType = Country.GetHtmlTypeForCategoryKey (DutyLimits.CategoryKey);
			}

			Title = DutyLimits.CategoryName;

			string html = GetContentForCountryType (countryHTMLType);

			text = text.Replace ("{{{HtmlContent}}}", html);
			text = text.Replace ("{{{CategoryName}}}", Title);

			var htmlSource = new HtmlWebViewSource {
				Html = text
			};

			// On platforms other than iOS, the platform's resource base URL is attached so that
			// relative references in the template resolve; on iOS none is set.
			if (Xamarin.Forms.Device.RuntimePlatform != Device.iOS) {
				htmlSource.BaseUrl = DependencyService.Get<IBaseUrl> ().ResourceBaseUrl;
			}

			HtmlSource = htmlSource;

			if (Country != null) {
				CountryIcon = Country.Icon ();
				CountryName = Country.Name;
			}
		}

		/// <summary>
		/// Picks the HTML for the country type and falls back to HtmlNonEu, or an empty string,
		/// when that variant is blank. For example, S3 with an HtmlS3 of only spaces returns
		/// HtmlNonEu. A type not listed in the switch also gets HtmlNonEu.
		/// </summary>
		private string GetContentForCountryType(CountryHTMLType htmlKey) {
			var htmlString = DutyLimits.HtmlNonEu ?? "";

			if (DutyLimits == null) {
				return htmlString;
			}

			switch (htmlKey) {
			case CountryHTMLType.Eu:
				if (!string.IsNullOrWhiteSpace (DutyLimits.HtmlEu)) {
					htmlString = DutyLimits.HtmlEu;
				}
				break;
			case CountryHTMLType.NonEu:
				if (!string.IsNullOrWhiteSpace (DutyLimits.HtmlNonEu)) {
					htmlString = DutyLimits.HtmlNonEu;
				}
				break;
			case CountryHTMLType.S1:
				if (!string.IsNullOrWhiteSpace(DutyLimits.HtmlS1)) {
					htmlString = DutyLimits.HtmlS1;
				}
				break;
			case CountryHTMLType.S2:
				if (!string.IsNullOrWhiteSpace(DutyLimits.HtmlS2)) {
					htmlString = DutyLimits.HtmlS2;
				}
				break;
			case CountryHTMLType.S3:
				if (!string.IsNullOrWhiteSpace(DutyLimits.HtmlS3)) {
					htmlString = DutyLimits.HtmlS3;
				}
				break;
			case CountryHTMLType.S4:
				if (!string.IsNullOrWhiteSpace(DutyLimits.HtmlS4)) {
					htmlString = DutyLimits.HtmlS4;
				}
				break;
			case CountryHTMLType.S5:
				if (!string.IsNullOrWhiteSpace(DutyLimits.HtmlS5)) {
					htmlString = DutyLimits.HtmlS5;
				}
				break;
			case CountryHTMLType.S6:
				if (!string.IsNullOrWhiteSpace(DutyLimits.HtmlS6)) {
					htmlString = DutyLimits.HtmlS6;
				}
			break;
			}

			return htmlString;
		}
	}
}
