using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using RestSharp;

namespace IntegratedErosionToolkit
{
	/// <summary>
	/// Wraps HTTP calls and keeps the last response body in one shared field. esriResponse() and
	/// response() read whatever the most recent call stored there, so one instance should not be
	/// shared by overlapping calls.
	/// </summary>
	internal class MyRestClient
	{
		private static Logger LOGGER = LogManager.GetCurrentClassLogger();
		private string json = "";
		
		/// <summary>
		/// Performs a POST request with a given request string,
		/// and keeps the response for later reading.
		/// </summary>
		public IETResult restcall(string url, string reqstr)
		{
			// Added March 18, 2020. Without this, all of the https calls to sciencebase fail because of security issues. It enables TLS 1.2 (SecurityProtocolType.Tls12)
			System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			
			IETResult result = new IETResult();

			try
			{
				if (Utils.isValidURL(url))
				{
					// Cleared first so a failed POST leaves an empty body rather than the previous
					// response.
					json = "";
					StringBuilder sb = new StringBuilder();
					var request = (HttpWebRequest)WebRequest.Create(url);
					request.ContentType = "application/json";
					request.Method = "POST";
					// The timeout is in milliseconds: 1,200,000 ms is 20 minutes, much longer than
					// the GET default of 30 s.
					request.Timeout = 1200000; // 20 mins
					
					// The body must be written and the writer closed before GetResponse, or the
					// request is never completed.
					using (var streamWriter = new StreamWriter(request.GetRequestStream()))
					{
						streamWriter.Write(reqstr);
					}
					using (var response = (HttpWebResponse)request.GetResponse())
					{
						using (var stream = response.GetResponseStream())
						{
							using (var reader = new StreamReader(stream))
							{
								if (reader != null)
								{
									sb.Append(reader.ReadToEnd());
								}
							}
						}
					}
					// On an exception json is already empty, but in restcall_postFile and
					// restcall_get it keeps the previous response.
					json = sb.ToString();
					sb.Clear();
				}
				else
				{
					result.error = true;
					result.e_message = $"\"{url}\" is an invalid URL";
				}
			}
			catch (Exception ex)
			{
				LOGGER.Debug(ex.ToString());
				result.error = true;
				result.e_message = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Performs a POST request with a given request string and a filename and keeps the JSON response for later reading.
		/// </summary>
		public IETResult restcall_postFile(string url, string reqstr, string filename)
		{
			// Added March 18, 2020. Without this, all of the https calls to sciencebase fail because of security issues. It enables TLS 1.2 (SecurityProtocolType.Tls12)
			System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			
			IETResult result = new IETResult();

			try
			{
				if (Utils.isValidURL(url))
				{
					// Errors are reported only through ErrorException; a non-success HTTP status
					// still counts as success and its content is stored.
					var client = new RestClient();
					client.BaseUrl = new Uri(url);
                    
					var request = new RestRequest(Method.POST);
					request.AddHeader("Content-type", "multipart/form-data");
					request.AddParameter("param", reqstr);
					// AddFile reads the file at this path, so a missing file surfaces as the
					// generic "Error sending feedback".
					request.AddFile("file1", filename);
					var response = client.Execute(request);
					if (response.ErrorException == null)
					{
						json = response.Content;
						LOGGER.Info(json);
					}
					else
					{
						result.error = true;
						result.e_message = "Could not connect to feedback service.";
					}
				}
				else
				{
					result.error = true;
					result.e_message = $"\"{url}\" is an invalid URL";
				}
			}
			catch (Exception ex)
			{
				LOGGER.Debug(ex.ToString());
				result.error = true;
				// The caller gets a fixed message; the detail is only in the debug log.
				result.e_message = "Error sending feedback";
			}
			return result;
		}

		/// <summary>
		/// roundTripTime covers only GetResponse and reading the full body, not request creation.
		/// It is zero on an invalid URL or any exception.
		/// </summary>
		public IETResult restcall_get(string url, out TimeSpan roundTripTime, int timeout)
		{
			// Added March 18, 2020. Without this, all of the https calls to sciencebase fail because of security issues. It enables TLS 1.2 (SecurityProtocolType.Tls12)
			System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			
			IETResult result = new IETResult();
			// The out parameter must be assigned on every path; zero is the "no measurement"
			// value.
			roundTripTime = new TimeSpan(0,0,0);
			try
			{
				if (Utils.isValidURL(url))
				{
					StringBuilder sb = new StringBuilder();
					var request = (HttpWebRequest)WebRequest.Create(url);
					request.Method = "GET";
					request.Timeout = timeout; // timeout in miliseconds - if it doesn't respond within that many miliseconds just give up
					
					var stopwatch = new System.Diagnostics.Stopwatch();
					stopwatch.Start();

					using (var response = (HttpWebResponse)request.GetResponse())
					{
						using (var stream = response.GetResponseStream())
						{
							using (var reader = new StreamReader(stream))
							{
								if (reader != null)
								{
									sb.Append(reader.ReadToEnd());
									// A status other than 200 is flagged as an error, but the body
									// is still stored in json. Most non-2xx responses throw from
									// GetResponse and land in the catch instead.
									result.error = response.StatusCode != HttpStatusCode.OK;
									result.e_message = response.StatusDescription;
								}
							}
						}
					}

					stopwatch.Stop();
					json = sb.ToString();
					roundTripTime = stopwatch.Elapsed;

				}
				else
				{
					result.error = true;
					result.e_message = $"\"{url}\" is an invalid URL";
				}
			}
			catch (Exception ex)
			{
				LOGGER.Debug(ex.ToString());
				result.error = true;
				result.e_message = ex.Message;
				roundTripTime = new TimeSpan(0,0,0);
			}
			
			return result;
		}
		
		public IETResult restcall_get(string url)
		{
			// Added March 18, 2020. Without this, all of the https calls to sciencebase fail because of security issues. It enables TLS 1.2 (SecurityProtocolType.Tls12)
			System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			
			// Uses the default 30,000 ms (30 s) timeout and discards the timing.
			return restcall_get(url, out _, 30000);
		}

		public IETResult restcall_get(string url, int timeout)
		{
			// Added March 18, 2020. Without this, all of the https calls to sciencebase fail because of security issues. It enables TLS 1.2 (SecurityProtocolType.Tls12)
			System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			
			return restcall_get(url, out _, timeout);
		}

		/// <summary>
		/// Streams the body straight to disk, overwriting any existing file. No timeout is set, so
		/// the request default applies.
		/// </summary>
		public IETResult restcall_getFile(string url, string filename)
		{
			// Added March 18, 2020. Without this, all of the https calls to sciencebase fail because of security issues. It enables TLS 1.2 (SecurityProtocolType.Tls12)
			System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			
			IETResult result = new IETResult();
			
			try
			{
				if (Utils.isValidURL(url))
				{
					var request = (HttpWebRequest)WebRequest.Create(url);
					request.Method = "GET";
					// The response and the file are closed even when the copy throws; the file
					// may then be left partly written.
					using (var response = (HttpWebResponse)request.GetResponse())
					using (var stream = File.Create(filename))
					{
						response.GetResponseStream().CopyTo(stream);
					}
				}
				else
				{
					result.error = true;
					result.e_message = $"\"{url}\" is an invalid URL";
				}
			}
			catch (Exception ex)
			{
				LOGGER.Debug(ex.ToString());
				result.error = true;
				result.e_message = ex.Message;
			}
			return result;
		}

		public JSONObject esriResponse()
		{
			var response = new JSONObject();
			try
			{
				// A parse failure yields an empty object, and the raw text is logged so callers
				// never see the exception.
				response.ParseString(json);
			}
			catch (Exception ex)
			{
				LOGGER.Error("The response json could not be parsed: \n" + json, ex);
				response = new JSONObject();
			}
			return response;
		}

		public JObject response()
		{
			// Unlike esriResponse, this throws on empty or invalid JSON, including after a failed
			// call.
			return JObject.Parse(json);
		}
	}
}
