/*
 * Saves a ticket from a form through the sp_InsertarTicket stored procedure. The button handler
 * runs only when the page validators pass. It copies each field into a named parameter, opens a
 * connection per click and reports the outcome in lblMensaje.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;

namespace Peces.pages
{
    public partial class CrearTicket : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }

        protected void BtnCrearTicket_Click(object sender, EventArgs e)
        {
            // Checks every validator on the server; if any fails, the handler does nothing, so no
            // partial ticket reaches the database.
            if (Page.IsValid)
            {

                string connectionString = ConfigurationManager.ConnectionStrings["PecesDbConnection"].ConnectionString;

                using(SqlConnection con = new SqlConnection(connectionString))
                {
                    
                    using(SqlCommand cmd = new SqlCommand("sp_InsertarTicket", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Nombre", txtNombre.Text);
                        cmd.Parameters.AddWithValue("@Rut", txtRut.Text);
                        cmd.Parameters.AddWithValue("@Telefono", txtTelefono.Text);
                        cmd.Parameters.AddWithValue("@Email", txtEmail.Text);
                        // Sends the selected item's value, not its display text.
                        cmd.Parameters.AddWithValue("@Clienttype", ddlTipoCliente.SelectedValue);
                        cmd.Parameters.AddWithValue("@Nombreproducto", txtNombreProducto.Text);
                        cmd.Parameters.AddWithValue("@DescriptionProduct", txtDescripcionProducto.Text);

                        try
                        {
                            con.Open();
                            int result = cmd.ExecuteNonQuery();
                            // ExecuteNonQuery returns the affected-row count; only a positive
                            // count is reported as success, and zero or a negative count shows the
                            // failure text.
                            if(result > 0)
                            {
                                lblMensaje.Text = "Ticket creado exitosamente.";
                                lblMensaje.Visible = true;
                            }
                            else
                            {
                                lblMensaje.Text = "No se pudo crear el ticket.";
                                lblMensaje.Visible = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception from opening or executing ends here and its message is
                            // appended to the label; the using blocks still dispose the command
                            // and the connection.
                            lblMensaje.Text = "Error al crear el ticket: " + ex.Message;
                            lblMensaje.Visible = true;
                        }
                    }
                }
            }
           
        }
    }
}
