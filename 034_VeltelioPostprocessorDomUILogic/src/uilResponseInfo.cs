/*
 * Bundles a web response's body text with its cookies and headers.
 */
using System.Net;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    public struct uilResponseInfo
    {
        public string Content;
        public CookieContainer Cookies;
        public WebHeaderCollection Headers;
    }
}
