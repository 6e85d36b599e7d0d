/*
 * Renders a page whose body onload calls a client-side loadDashboard function with an address,
 * name and camera flag taken from the query string. Page_Load decodes the address and checks it
 * with IsWebAddress. It fails the request with a 400 error before any script is emitted.
 */
using System;
using System.Net;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BingFrame.Web
{
    public partial class windowDisplay : System.Web.UI.Page
    {
        #region Member Variables
        private string _url;
        private string _name;
        private bool _isCameraSensitive;

        #endregion

        #region Property

        public string Name
        {
            set { this._name = value; }
            get { return this._name; }
        }
        public string Url
        {
            set { this._url = value; }
            get { return this._url; }
        }
        public bool IsCameraSensitive
        {
            set { this._isCameraSensitive = value; }
            get { return this._isCameraSensitive; }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // The value is URL-decoded twice, so "%253A" becomes ":". The Replace prefixes each
            // lookatfunction= value with parent.
            Url = HttpUtility.UrlDecode(HttpUtility.UrlDecode(Request.QueryString["url"])).Replace("lookatfunction=", "lookatfunction=parent.");
            if (!IsWebAddress(Url))
            {
                throw new HttpException((int)HttpStatusCode.BadRequest, "Invalid dashboard address.");
            }
            Name = Request.QueryString["Name"].ToString();
            // Convert.ToBoolean accepts only "true" or "false", ignoring case, and throws on
            // anything else.
            IsCameraSensitive =Convert.ToBoolean(Request.QueryString["isCameraSensitive"].ToString());
            Body.Attributes.Add("onload", "javascript:loadDashboard('" + HttpUtility.JavaScriptStringEncode(Url) + "','" + HttpUtility.JavaScriptStringEncode(Name) + "','" + IsCameraSensitive + "')");
        }

        private static bool IsWebAddress(string address)
        {
            // Control and whitespace characters are dropped before parsing, so the scheme is
            // tested on the compacted text. Relative addresses pass; absolute ones pass only with
            // http or https.
            var compact = new System.Text.StringBuilder();
            foreach (char c in address)
            {
                if (!char.IsControl(c) && !char.IsWhiteSpace(c))
                {
                    compact.Append(c);
                }
            }
            Uri uri;
            if (!Uri.TryCreate(compact.ToString(), UriKind.RelativeOrAbsolute, out uri))
            {
                return false;
            }
            return !uri.IsAbsoluteUri || uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
        }
    }
}
