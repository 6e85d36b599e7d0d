namespace BingFrame.Web
{
    public partial class windowDisplay
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Body;
    }
}
