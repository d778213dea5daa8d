/*
 * Fetches two JSON documents from the configured host: the duty limit categories and the contact
 * details of the information office. Both methods follow the same path: their own HttpClient per
 * call, a GET on a fixed relative route, a success check, then deserialization. On any failure
 * they return null instead of throwing, so callers must check for null.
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
    public class DutyInformationService
    {
        private readonly IDutyInformationServiceConfiguration _config;

        public DutyInformationService(IDutyInformationServiceConfiguration config)
        {
            _config = config;
        }

        public async Task<IEnumerable<DutyLimitsCategory>> GetLimits()
        {
            List<DutyLimitsCategory> result = null;
            using (var client = new HttpClient { BaseAddress = new Uri(_config.BaseAddress) })
            {
                var route = "fileadmin/Content/json/zollinformationen_v2.json";
                try
                {
                    var response = await client.GetAsync(route);
                    // EnsureSuccessStatusCode turns a non-success reply into an
                    // HttpRequestException, which the first catch absorbs.
                    response.EnsureSuccessStatusCode();
                    var raw = await response.Content.ReadAsStringAsync();
                    var parser = new JsonSerializer();
                    var ret = parser.Deserialize<DutyResult>(raw);
                    // A document without a duty key leaves Categories null, and so the result.
                    result = ret.Categories;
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

        public async Task<DutyInformationOffice> GetInformationOffice()
        {
            DutyInformationOffice result = null;
            using (var client = new HttpClient { BaseAddress = new Uri(_config.BaseAddress) })
            {
                var route = "fileadmin/Content/json/zollauskunft.json";
                try
                {
                    var response = await client.GetAsync(route);
                    response.EnsureSuccessStatusCode();
                    var raw = await response.Content.ReadAsStringAsync();
                    var parser = new JsonSerializer();
                    // The office is read directly from the document root, with no wrapper object.
                    result = parser.Deserialize<DutyInformationOffice>(raw);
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
        internal class DutyResult
        {
            /// <summary>
            /// A field works here as well as a property would, because DataMember applies to both.
            /// </summary>
            [DataMember(Name = "duty")]
            public List<DutyLimitsCategory> Categories;
        }
    }
}
