/*
 * Sends gross/net calculation parameters as JSON to a remote service and reads the answer back.
 * CalculateGrossNet serializes the parameters, posts them to the configured base address with an
 * API key header, and deserializes the reply into a GrossNetResultModel. Any failure along the way
 * returns null instead of a result.
 */
using System;
using ALNEVEX.Core.Services.Calculators;
using System.Threading.Tasks;
using System.Net.Http;
using ALNEVEX.Core.Helpers;
using System.Net.Http.Headers;
using ALNEVEX.Core.Services.Calculators.Models;
using System.Text;

namespace ALNEVEX.Core.Services.Calculators
{
    public class GrossNetCalculatorService
    {
        /// <summary>
        /// Only BaseAddress is read from the configuration; every request posts to it with an empty
        /// relative path.
        /// </summary>
        readonly IGrossNetCalculatorConfiguration _config;
        const string contentType = "application/json";
        const string apiKey = "YOUR_API_KEY";

        public GrossNetCalculatorService(IGrossNetCalculatorConfiguration config)
        {
            _config = config;
        }
        
        /// <summary>
        /// Returns null when the post fails, the status code is not a success, or serialization or
        /// deserialization throws, so callers must check the result for null.
        /// </summary>
        public async Task<GrossNetResultModel> CalculateGrossNet (GrossNetParameters parameters)
        {
            GrossNetResultModel result = null;

            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri(_config.BaseAddress);

                try
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(contentType));
                    client.DefaultRequestHeaders.Add("X-Api-Key", apiKey);
                    var serializer = new JsonSerializer();
                    string json = serializer.Serialize(parameters);

                    // Brutto/Netto value only accepts "netto" as the json property name.
                    if (parameters.IncomeType == IncomeType.Net)
                    {
                        // For net income, every quoted "brutto" token in the serialized JSON text
                        // becomes "netto", so one parameter type serves both directions.
                        json = json.Replace("\"brutto\"", "\"netto\"");
                    }

                    // The empty relative path makes the post go straight to BaseAddress.
                    HttpResponseMessage response = await client.PostAsync("", new StringContent(json, Encoding.UTF8, contentType));
                    response.EnsureSuccessStatusCode();

                    var calculationResult = await response.Content.ReadAsStringAsync();
                    result = serializer.Deserialize<GrossNetResultModel>(calculationResult);
                }
                catch (HttpRequestException)
                {
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return result;
        }
    }
}
