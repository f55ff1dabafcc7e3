/*
 * Reads and writes records of one storage collection for a logged-in account over HTTP. Every call
 * builds the collection URL from the account's base URL and username, and creates a request
 * carrying the account's authentication header. Records are converted to and from JSON with
 * WBOToJSONConverter. GetWBOList issues a GET for records newer than a stamp. The UpdateWBO
 * overloads POST a list to the collection or PUT one record to its own URL, and wrap the reply in
 * a TormeraCloudResponse. Network failures are logged and become an empty reply string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using ManagedInterfaces;
using IxroVex;
using System.Globalization;
using fastJSON;
using BelsaTra.Utils;

namespace IxroVex.TormeraSync
{
	public class TormeraCloudComunicator
	{
		/// <summary>
		/// Member names become the URL path segment through ToString, so renaming a member changes
		/// the URL that is called.
		/// </summary>
		public enum eCollection
		{
			favourites,
			anywhere
		}

		#region members
		/// <summary>
		/// Member names are sent verbatim as the HTTP method and must stay spelled as the verbs.
		/// </summary>
		private enum eMethod
		{
			GET,
			PUT,
			POST
		}

		private ITormeraLoginAccount userAccount;
		private eCollection collection;
		#endregion

		#region properties
		public ITormeraLoginAccount UserAccount
		{
			get { return userAccount; }
		}

		#endregion


		public TormeraCloudComunicator(ITormeraLoginAccount userAccount, eCollection col)
		{
			this.userAccount = userAccount;
			collection = col;
		}

		private System.Net.WebRequest CreateRequest(string url, eMethod method)
		{
			System.Net.WebRequest request = System.Net.WebRequest.Create(url);
			request.Headers.Add(userAccount.AuthenticationHeader);
			request.Method = method.ToString();
			return request;
		}

		private string WriteRequest(WebRequest request, string requestMessage)
		{
			try
			{
				using (Stream dataStream = request.GetRequestStream())
				{
					// The writer is never disposed, so Flush is what pushes the buffered text into
					// the request stream before it is closed; without it the body would be sent
					// empty.
					StreamWriter writer = new StreamWriter(dataStream);
					writer.Write(requestMessage);
					writer.Flush();
					dataStream.Close();
				}
				return GetResponse(request);
			}
			catch (Exception e)
			{
				Logger.Instance().WriteLog(LogLevels.LL_ERROR, e.Message);
			}
			return string.Empty;
		}

		private string GetResponse(WebRequest request)
		{
			try
			{
				using (HttpWebResponse webResponse = request.GetResponse() as HttpWebResponse)
				using (StreamReader reader = new StreamReader(webResponse.GetResponseStream()))
				{
					return reader.ReadToEnd();
				}
			}
			catch (Exception e)
			{
				Logger.Instance().WriteLog(LogLevels.LL_ERROR, e.Message);
			}
			return string.Empty;
		}

		/// <summary>
		/// Produces BaseUrl + Username + "/storage/" + collection + "/", for example ending in
		/// "/storage/favourites/". The username is appended without escaping.
		/// </summary>
		private string BuildUrl()
		{
			StringBuilder url = new StringBuilder(userAccount.BaseUrl);
			url.Append(userAccount.Username);
			url.Append("/storage/");
			url.Append(collection.ToString());
			url.Append("/");

			return url.ToString();
		}

		protected string Get(string url)
		{
            string result;
            using (StopWatchNET SWNET = new StopWatchNET("TormeraCloudCommunicator::Get"))
            {
                WebRequest request = CreateRequest(url, eMethod.GET);
                result = GetResponse(request);
            }
			return result;
		}

		protected string Put(string url, string wbo)
		{
            string result;
            using (StopWatchNET SWNET = new StopWatchNET("TormeraCloudCommunicator::Put"))
            {
                WebRequest request = CreateRequest(url, eMethod.PUT);
                result = WriteRequest(request, wbo);
            }
			return result;
		}

		protected string Post(string url, string wbo)
		{
            string result;
            using (StopWatchNET SWNET = new StopWatchNET("TormeraCloudCommunicator::Post"))
            {
                WebRequest request = CreateRequest(url, eMethod.POST);
                result = WriteRequest(request, wbo);
            }
			return result;
		}

		public List<WeaveBasicObject> GetWBOList(double newerThan)
		{
			// Invariant formatting keeps a '.' decimal point, so 1291929325.24 is sent as
			// newer=1291929325.24 even under cultures that use a comma.
			string url = BuildUrl() + "?full=true&sort=index&newer=" + newerThan.ToString(CultureInfo.InvariantCulture);
			string response = Get(url);
			WBOToJSONConverter converter = new WBOToJSONConverter();
			return converter.ConvertBack(response);
		}

		public TormeraCloudResponse UpdateWBO(List<WeaveBasicObject> wboList)
		{
			WBOToJSONConverter converter = new WBOToJSONConverter();
			string jsonMsg = converter.Convert(wboList);
			string url = BuildUrl();
			string response = Post(url, jsonMsg);

			return new TormeraCloudResponse(response);
		}

		public TormeraCloudResponse UpdateWBO(WeaveBasicObject wbo)
		{
			WBOToJSONConverter converter = new WBOToJSONConverter();
            string jsonMsg = converter.Convert(wbo);
            // The record id is appended to the collection URL without escaping.
            string url = BuildUrl() + wbo.id;
            string response = Put(url, jsonMsg);
			return new TormeraCloudResponse(response);
		}
	}
}
