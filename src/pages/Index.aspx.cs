/*
 * Lists tickets from sp_ObtenerTickets in the gvTickets grid and deletes one through
 * sp_EliminarTicket when a row raises the EliminarTicket command. The grid is filled on the first
 * request only and filled again after each successful delete. Every outcome message goes to
 * lblMensajIndex.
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
    public partial class Index : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loads only on the first request; on postbacks the grid relies on its view state, and
            // a delete refills it itself.
            if (!IsPostBack)
            {
                CargarTickets();
            }
        }

        private void CargarTickets()
        {
            
            string connectionString = ConfigurationManager.ConnectionStrings["PecesDbConnection"].ConnectionString;

            using(SqlConnection con = new SqlConnection(connectionString))
            {
                using(SqlCommand cmd = new SqlCommand("sp_ObtenerTickets", con))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    try
                    {
                        con.Open();
                        // The adapter runs the command on the connection that is already open; an
                        // empty result binds an empty table, so the grid shows no rows instead of
                        // failing.
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        DataTable dt = new DataTable();
                        da.Fill(dt);

                        gvTickets.DataSource = dt;
                        gvTickets.DataBind();
                    }
                    catch (Exception ex)
                    {
                        // On failure the grid keeps whatever it held before, and only the label
                        // changes.
                        lblMensajIndex.Text = "Error al cargar los tickets: " + ex.Message;
                        
                    }
                }
            }
         }

        protected void GvTickets_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if(e.CommandName == "EliminarTicket")
            {
                // CommandArgument must hold the ticket id in a form Convert.ToInt32 accepts; other
                // command names are ignored.
                int ticketId = Convert.ToInt32(e.CommandArgument);
                ElminarTicket(ticketId);
            }
        }

        protected void ElminarTicket(int ticketId)
        {
            string connectionString = ConfigurationManager.ConnectionStrings["PecesDbConnection"].ConnectionString;

            using(SqlConnection con = new SqlConnection(connectionString))
            {
                using(SqlCommand cmd = new SqlCommand("sp_EliminarTicket", con))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@TicketID", ticketId);

                    try
                    {
                        con.Open();
                        int result = cmd.ExecuteNonQuery();
                        if(result > 0)
                        {
                            lblMensajIndex.Text = "Ticket eliminado exitosamente.";
                            // The reload runs while this connection is still open and uses a
                            // connection of its own; if it fails, its error text replaces the
                            // success message.
                            CargarTickets();
                        }
                        else
                        {
                            lblMensajIndex.Text = "No se pudo eliminar el ticket.";
                        }
                    }
                    catch (Exception ex)
                    {
                        lblMensajIndex.Text = "Error al eliminar el ticket: " + ex.Message;
                    }
                }
            }
        }
    }
}
