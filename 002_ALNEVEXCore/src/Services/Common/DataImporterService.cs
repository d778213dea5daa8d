/*
 * Fetches a JSON array from a configured web address and turns it into items of type T. The
 * configuration supplies a base address and a relative route. Each GetData call builds and
 * disposes its own HttpClient, requests the route and deserializes the body, returning null if any
 * step throws.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using ALNEVEX.Core.Helpers;

namespace ALNEVEX.Core.Services.Common
{
	public class DataImporterService<T> : IDataImporterService<T>
	{
		readonly IDataImporterServiceConfiguration _config;

		public DataImporterService(IDataImporterServiceConfiguration config)
		{
			_config = config;
		}

		public async Task<IEnumerable<T>> GetData()
		{
			IEnumerable<T> result = null;

			using (var client = new HttpClient()
			{
				BaseAddress = new Uri(_config.BaseAddress)
			})
			{
				// Do the actual request and await the response
				try 
				{
					var httpResponse = await client.GetAsync(_config.Route);
					// A non-success status throws an HttpRequestException here, so result stays
					// null.
					httpResponse.EnsureSuccessStatusCode();

					var content = await httpResponse.Content.ReadAsStringAsync();

					// From the response content, we only are interested in the text
					var serializer = new JsonSerializer();
					result = serializer.Deserialize<T[]>(content);
				} catch (HttpRequestException) {
				} catch (Exception) {
				}
			}

			return result;
		}
	}
}
