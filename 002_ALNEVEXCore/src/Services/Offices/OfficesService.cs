/*
 * Downloads the office list as a JSON array from a fixed path under the configured base address
 * and maps it onto Office objects. Each GetOffices call creates and disposes its own HttpClient.
 * Any failure along the way yields null rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using ALNEVEX.Core.Helpers;
using ALNEVEX.Core.Services.Offices.Models;

namespace ALNEVEX.Core.Services.Offices
{
    public class OfficesService : IOfficesService
    {
        readonly IOfficesServiceConfiguration _config;

        public OfficesService(IOfficesServiceConfiguration config)
        {
            _config = config;
        }

        public async Task<IEnumerable<Office>> GetOffices()
        {
            IEnumerable<Office> result = null;

            using (var client = new HttpClient()
            {
                BaseAddress = new Uri(_config.BaseAddress)
            })
            {
                // The path has no leading slash, so it is resolved under the base address's own
                // path, which ends in a slash.
                var url = "fileadmin/Content/json/finanzamtsliste.json";

                // Do the actual request and await the response
                try
                {
                    var httpResponse = await client.GetAsync(url);
                    // A non-success status throws here, and the catch leaves result null.
                    httpResponse.EnsureSuccessStatusCode();

                    var content = await httpResponse.Content.ReadAsStringAsync();

                    // From the response content, we only are interested in the text
                    var serializer = new JsonSerializer();
                    result = serializer.Deserialize<Office[]>(content);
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
    }
}
