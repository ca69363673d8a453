namespace Peces.pages
{
    public partial class Index
    {
        protected global::System.Web.UI.WebControls.GridView gvTickets;

        protected global::System.Web.UI.WebControls.Label lblMensajIndex;
    }
}
