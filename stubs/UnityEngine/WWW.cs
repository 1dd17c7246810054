// Stand-in for UnityEngine.WWW: a real HTTP GET of the URL, run in the background; a coroutine that yields it resumes when it is done.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> request;
		string err;

		public WWW(string url)
		{
			request = Get(url);
		}

		async Task<string> Get(string address)
		{
			try
			{
				HttpResponseMessage response = await client.GetAsync(address).ConfigureAwait(false);
				if (!response.IsSuccessStatusCode)
				{
					err = (int)response.StatusCode + " " + response.ReasonPhrase;
					return "";
				}
				return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			}
			catch (Exception e)
			{
				err = e.Message;
				return "";
			}
		}

		public string text { get { return request.Result; } }
		public string error { get { request.Wait(); return err; } }
		public override bool keepWaiting { get { return !request.IsCompleted; } }
	}
}
