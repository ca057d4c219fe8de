/*
 * Checks for a product update and finds its download address over HTTP. CheckUpdates reads the
 * codebase attribute from the attributes service and compares it with the running build. If the
 * attribute is newer, it verifies the customer with the updates service and then returns the
 * version string and a file URL from GetFileUrl. Every request goes through the Uri overload of
 * GetResponse, which disables automatic redirects and returns the response's cookies and headers,
 * plus the UTF-8 body when asked. The cookies from a login request are passed on to later requests
 * so the file can be reached.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.UILogic
{
	public class uilWebHelper
	{
		public uilWebHelper(string a_sProduct)
		{
			this.m_sProduct = a_sProduct;
		}

		public uilUpdateInfo CheckUpdates(string a_sNodeId, string a_sUpdateString)
		{
			uilUpdateInfo result;
			try
			{
				int codebase;
				// An empty or non-numeric attribute counts as no update. For example, a codebase
				// of 120 against a running 118 goes on to verification, while 118 or lower returns
				// NoUpdate.
				if (int.TryParse(this.GetAttribute("codebase"), out codebase))
				{
					if (codebase <= domApplicationVersion.CodebaseNumber)
					{
						result = new uilUpdateInfo
						{
							Type = eUpdateInfoType.NoUpdate
						};
					}
					else if (!this.VerifyCustomer(a_sNodeId, a_sUpdateString))
					{
						// A failed verification returns an error whose Url is the updates page,
						// with the product passed in the from query value.
						result = new uilUpdateInfo
						{
							Type = eUpdateInfoType.Error,
							Error = Strings.s71636001,
							Url = new Uri(uilWebHelper.s_uriUpdates, string.Format("?from={0}", this.m_sProduct)).AbsoluteUri
						};
					}
					else
					{
						result = new uilUpdateInfo
						{
							Type = eUpdateInfoType.Update,
							Update = this.GetAttribute("version_string"),
							Url = this.GetFileUrl(a_sNodeId, a_sUpdateString, this.GetAttribute("url_64bit"))
						};
					}
				}
				else
				{
					result = new uilUpdateInfo
					{
						Type = eUpdateInfoType.NoUpdate
					};
				}
			}
			catch (WebException ex)
			{
				result = new uilUpdateInfo
				{
					Type = eUpdateInfoType.Error,
					Error = ex.Message
				};
			}
			return result;
		}

		public bool VerifyCustomer(string a_sNodeId, string a_sUpdateString)
		{
			uilResponseInfo uilResponseInfo = this.GetResponse(new Uri(uilWebHelper.s_uriUpdates, string.Format("verify.asp?dong={0}&str={1}", a_sNodeId, a_sUpdateString)), null, true);
			int num = 0;
			// Only a positive integer body verifies the customer; a body of 0, a negative number
			// or any text returns false.
			return int.TryParse(uilResponseInfo.Content.Trim(), out num) && num > 0;
		}

		private uilResponseInfo GetResponse(string a_sUrl, CookieContainer a_cookies = null)
		{
			return this.GetResponse(new Uri(a_sUrl), a_cookies, true);
		}

		private uilResponseInfo GetResponse(Uri a_url, CookieContainer a_cookies = null, bool a_bGetContent = true)
		{
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(a_url);
			httpWebRequest.UseDefaultCredentials = true;
			httpWebRequest.KeepAlive = true;
			// Redirect responses are returned as they are, so their own headers and Set-Cookie
			// values are read instead of the target's.
			httpWebRequest.AllowAutoRedirect = false;
			if (a_cookies != null)
			{
				httpWebRequest.CookieContainer = a_cookies;
			}
			uilResponseInfo result;
			using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
			{
				string text = httpWebResponse.Headers[HttpResponseHeader.SetCookie];
				CookieContainer cookieContainer = new CookieContainer();
				// Response.Cookies is only filled when the request had a CookieContainer, so the
				// raw Set-Cookie header is also parsed against the response URI to capture cookies
				// on requests made without one.
				cookieContainer.Add(httpWebResponse.Cookies);
				if (!string.IsNullOrEmpty(text))
				{
					cookieContainer.SetCookies(httpWebResponse.ResponseUri, text);
				}
				// Without content, the returned info has cookies and headers but no Content.
				if (!a_bGetContent)
				{
					result = new uilResponseInfo
					{
						Cookies = cookieContainer,
						Headers = httpWebResponse.Headers
					};
				}
				else
				{
					using (Stream responseStream = httpWebResponse.GetResponseStream())
					{
						using (StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8))
						{
							result = new uilResponseInfo
							{
								Content = streamReader.ReadToEnd(),
								Cookies = cookieContainer,
								Headers = httpWebResponse.Headers
							};
						}
					}
				}
			}
			return result;
		}

		private Uri GetUpdateLoginUrl(params string[] a_params)
		{
			Uri baseUri = uilWebHelper.s_uriUpdates;
			string format = "login.php?dgNumb={0}&pfNumb={1}";
			object[] a_params2 = a_params;
			// Expects the node id and the update string in that order to fill {0} and {1}; fewer
			// than two values makes string.Format throw a FormatException.
			return new Uri(baseUri, string.Format(format, a_params2));
		}

		public string GetFileUrl(string a_sNodeId, string a_sUpdateString, string a_sUpdateUrl)
		{
			string result;
			// The first request only reads headers. A Content-Type starting with application/
			// means the URL already serves the file, so it is returned unchanged.
			if (this.GetResponse(new Uri(a_sUpdateUrl), null, false).Headers[HttpResponseHeader.ContentType].StartsWith("application/"))
			{
				result = a_sUpdateUrl;
			}
			else
			{
				Uri updateLoginUrl = this.GetUpdateLoginUrl(new string[]
				{
					a_sNodeId,
					a_sUpdateString
				});
				// Logs in, visits index.php with the login cookies, then requests the file again
				// with those cookies; the index.php response itself is discarded.
				uilResponseInfo response = this.GetResponse(updateLoginUrl, null, false);
				this.GetResponse(new Uri(uilWebHelper.s_uriUpdates, "index.php"), response.Cookies, false);
				string text = this.GetResponse(new Uri(a_sUpdateUrl), response.Cookies, false).Headers.Get("refresh");
				if (!string.IsNullOrEmpty(text))
				{
					// Drops everything before the first http in the refresh header, so a value
					// such as "0; url=" followed by an address keeps only the address. Without a
					// refresh header the login URL is returned.
					text = text.Substring(text.IndexOf("http"));
				}
				result = ((!string.IsNullOrEmpty(text)) ? text : updateLoginUrl.AbsoluteUri);
			}
			return result;
		}

		private string GetAttribute(string a_sAttribute)
		{
			// Returns the trimmed text between the data tags, or an empty string when they are
			// absent. Without the Singleline option the dot does not match newlines, so the value
			// must sit on the same line as both tags.
			Match match = uilWebHelper.s_reAttribute.Match(this.GetResponse(new Uri(uilWebHelper.s_uriAttributes, string.Format("?product={0}&attribute={1}", this.m_sProduct, a_sAttribute)), null, true).Content);
			return (match.Success ? match.Groups["value"].Value.Trim() : string.Empty);
		}

		private static Uri s_uriAttributes = new Uri("http://www.vendor.example/cgi-bin/product_attributes/product_attribute.pl");

		private static Uri s_uriUpdates = new Uri("http://updates.vendor.example");

		private static Regex s_reAttribute = new Regex("\\<data\\>\\s*(?<value>.*)\\s*\\</data\\>", RegexOptions.CultureInvariant);

		/// <summary>
		/// Product identifier placed in every attribute query and in the from value of the error
		/// URL.
		/// </summary>
		private readonly string m_sProduct;
	}
}
