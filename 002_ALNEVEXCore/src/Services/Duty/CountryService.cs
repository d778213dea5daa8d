/*
 * Downloads the country list as JSON from the configured host and returns its countries. Each call
 * opens its own HttpClient. Any failure, whether network, a non-success status or unreadable JSON,
 * is swallowed, so the result is null rather than an exception. Callers must therefore handle
 * null, which is distinct from an empty list.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using ALNEVEX.Core.Helpers;
using ALNEVEX.Core.Services.Duty.Models;

namespace ALNEVEX.Core.Services.Duty
{
    public class CountryService
    {
        private readonly ICountryServiceConfiguration _config;

        public CountryService(ICountryServiceConfiguration config)
        {
            _config = config;
        }

        public async Task<IEnumerable<Country>> GetCountries()
        {
            List<Country> result = null;
            using (var client = new HttpClient { BaseAddress = new Uri(_config.BaseAddress) })
            {
                // The relative route resolves beneath BaseAddress, which needs its trailing slash
                // for the path to append.
                var route = "fileadmin/Content/json/staatenliste_v2.json";
                try
                {
                    var response = await client.GetAsync(route);
                    response.EnsureSuccessStatusCode();
                    var raw = await response.Content.ReadAsStringAsync();
                    var parser = new JsonSerializer();
                    var ret = parser.Deserialize<CountryResult>(raw);
                    // A payload without a countries key also leaves this null.
                    result = ret.Countries;
                }
                catch (HttpRequestException)
                {
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        [DataContract]
        internal class CountryResult
        {
            [DataMember(Name = "countries")]
            public List<Country> Countries { get; set; }
        }
    }
}
