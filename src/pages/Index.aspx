<%@ Page Title="Tickets" Language="C#" MasterPageFile="~/MP.Master" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="Peces.pages.Index" %>
<asp:Content ContentPlaceHolderID="body" runat="server">
    <h1>Tickets</h1>
    <a href="CrearTicket.aspx">Crear ticket</a>
    <asp:GridView ID="gvTickets" runat="server" OnRowCommand="GvTickets_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton runat="server" Text="Eliminar" CommandName="EliminarTicket" CommandArgument='<%# Eval("TicketID") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:Label ID="lblMensajIndex" runat="server" />
</asp:Content>
