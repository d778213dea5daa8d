/*
 * Serves a fixed, newest-first list of years from memory through the importer interface. The list
 * is computed once in the constructor, and both getters return that same array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ALNEVEX.Core.Services.Calculators.Models;
using System.Globalization;

namespace ALNEVEX.Core.Services.Common
{
    public class SimpleGrossNetYearsService : IDataImporterService<GrossNetYear>
    {
        readonly GrossNetYear[] _availableYears;

        public SimpleGrossNetYearsService()
        {
            _availableYears = CalculateAvailableYears();
        }

        GrossNetYear[] CalculateAvailableYears()
        {
            var firstYear = 2011;
            var lastYear = DateTime.Today.Year;

            // Covers a clock that reports a year before 2011, so the Range count stays at least
            // one.
            if (lastYear < firstYear)
            {
                lastYear = firstYear;
            }

            // Yields one entry per year, with the year as both ServiceId and Name; for a current
            // year Y there are Y - 2011 + 1 entries, starting at Y.
            return Enumerable.Range(firstYear, lastYear - firstYear + 1)
				.Reverse()
				.Select(year => new GrossNetYear
                {
                    ServiceId = year.ToString(CultureInfo.InvariantCulture),
                    Name = year.ToString(CultureInfo.InvariantCulture)
                })
				.ToArray();
        }
        
		public Task<IEnumerable<GrossNetYear>> GetGrossNetYears()
        {
            return Task.FromResult(_availableYears.AsEnumerable());
        }

        public Task<IEnumerable<GrossNetYear>> GetData()
        {
            return Task.FromResult(_availableYears.AsEnumerable());
        }
    }
}
