namespace Peces.pages
{
    public partial class CrearTicket
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

        protected global::System.Web.UI.WebControls.TextBox txtNombre;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvNombre;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revNombre;

        protected global::System.Web.UI.WebControls.TextBox txtRut;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvRut;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revRut;

        protected global::System.Web.UI.WebControls.TextBox txtTelefono;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTelefono;

        protected global::System.Web.UI.WebControls.TextBox txtEmail;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEmail;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revEmail;

        protected global::System.Web.UI.WebControls.DropDownList ddlTipoCliente;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTipoCliente;

        protected global::System.Web.UI.WebControls.TextBox txtNombreProducto;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvNombreProducto;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revNombreProducto;

        protected global::System.Web.UI.WebControls.TextBox txtDescripcionProducto;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDescripcionProducto;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revDescripcionProducto;

        protected global::System.Web.UI.WebControls.Button btnCrearTicket;

        protected global::System.Web.UI.WebControls.Label lblMensaje;
    }
}
