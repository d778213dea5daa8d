/*
 * Builds help pages by reading an embedded HTML template and an embedded content file, inserting
 * the content at the {{{HtmlContent}}} marker, and exposing the result as a web view source. The
 * gross-net help model loads its content in the constructor, so HtmlSource is set once the object
 * exists.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using ALNEVEX.Mvvm;
using ALNEVEX.Resources.Localization;
using Xamarin.Forms;
using ALNEVEX.ViewModels.Calculators;

namespace ALNEVEX.ViewModels.Calculators
{
	public class HelpViewModel : ViewModel
	{
		protected HtmlWebViewSource _htmlSource;

		public HtmlWebViewSource HtmlSource
		{
			get { return _htmlSource; }
			set { this.SetProperty(ref _htmlSource, value); }
		}

		protected void LoadHelpHtmlFromResource(string contentPath)
		{

			var assembly = this.GetType().GetTypeInfo().Assembly;
			// Both resources are read as UTF-16, and a wrong resource name yields a null stream
			// that makes the reader throw.
			Stream templateStream = assembly.GetManifestResourceStream("ALNEVEX.Resources.Templates.HelpTemplate.html");
			string text = "";
			using (var reader = new System.IO.StreamReader(templateStream, Encoding.Unicode))
			{
				text = reader.ReadToEnd();
			}

			var contentStream = assembly.GetManifestResourceStream(contentPath);
			string htmlContent = "";
			using (var reader = new System.IO.StreamReader(contentStream, Encoding.Unicode))
			{
				htmlContent = reader.ReadToEnd();
			}
			var htmlString = text.Replace("{{{HtmlContent}}}", htmlContent);
			this.HtmlSource = new HtmlWebViewSource()
			{
				Html = htmlString
			};
		}
	}

	public class GrossNetCalculatorHelpViewModel : HelpViewModel
	{
		public GrossNetCalculatorHelpViewModel()
		{
			this.LoadHelpHtmlFromResource("ALNEVEX.Resources.Content.GrossNetCalculatorHelp.html");
		}
	}

}
