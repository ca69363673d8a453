<%@ Page Title="Crear ticket" Language="C#" MasterPageFile="~/MP.Master" AutoEventWireup="true" CodeBehind="CrearTicket.aspx.cs" Inherits="Peces.pages.CrearTicket" %>
<asp:Content ContentPlaceHolderID="body" runat="server">
    <h1>Crear ticket</h1>
    <a href="Index.aspx">Ver tickets</a>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" HeaderText="Corrija lo siguiente:" />
    <p>Nombre: <asp:TextBox ID="txtNombre" runat="server" />
        <asp:RequiredFieldValidator ID="rfvNombre" runat="server" ControlToValidate="txtNombre" ErrorMessage="El nombre es obligatorio." Text="*" />
        <asp:RegularExpressionValidator ID="revNombre" runat="server" ControlToValidate="txtNombre" ValidationExpression="^[a-zA-ZáéíóúÁÉÍÓÚüÜñÑ ]{1,100}$" ErrorMessage="El nombre solo admite letras y espacios." Text="*" /></p>
    <p>RUT: <asp:TextBox ID="txtRut" runat="server" />
        <asp:RequiredFieldValidator ID="rfvRut" runat="server" ControlToValidate="txtRut" ErrorMessage="El RUT es obligatorio." Text="*" />
        <asp:RegularExpressionValidator ID="revRut" runat="server" ControlToValidate="txtRut" ValidationExpression="^\d{1,2}\.?\d{3}\.?\d{3}-[\dkK]$" ErrorMessage="El RUT no es válido (ej.: 12.345.678-K)." Text="*" /></p>
    <p>Teléfono: <asp:TextBox ID="txtTelefono" runat="server" MaxLength="20" />
        <asp:RequiredFieldValidator ID="rfvTelefono" runat="server" ControlToValidate="txtTelefono" ErrorMessage="El teléfono es obligatorio." Text="*" /></p>
    <p>E-mail: <asp:TextBox ID="txtEmail" runat="server" />
        <asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="El e-mail es obligatorio." Text="*" />
        <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="^[^@\s]+@[^@\s]+\.[^@\s]+$" ErrorMessage="El e-mail no es válido." Text="*" /></p>
    <p>Tipo de cliente: <asp:DropDownList ID="ddlTipoCliente" runat="server">
            <asp:ListItem Value="">Seleccione</asp:ListItem>
            <asp:ListItem Value="Persona">Persona</asp:ListItem>
            <asp:ListItem Value="Empresa">Empresa</asp:ListItem>
        </asp:DropDownList>
        <asp:RequiredFieldValidator ID="rfvTipoCliente" runat="server" ControlToValidate="ddlTipoCliente" ErrorMessage="Seleccione el tipo de cliente." Text="*" /></p>
    <p>Producto: <asp:TextBox ID="txtNombreProducto" runat="server" />
        <asp:RequiredFieldValidator ID="rfvNombreProducto" runat="server" ControlToValidate="txtNombreProducto" ErrorMessage="El producto es obligatorio." Text="*" />
        <asp:RegularExpressionValidator ID="revNombreProducto" runat="server" ControlToValidate="txtNombreProducto" ValidationExpression="^[\s\S]{1,100}$" ErrorMessage="El producto admite hasta 100 caracteres." Text="*" /></p>
    <p>Descripción: <asp:TextBox ID="txtDescripcionProducto" runat="server" TextMode="MultiLine" />
        <asp:RequiredFieldValidator ID="rfvDescripcionProducto" runat="server" ControlToValidate="txtDescripcionProducto" ErrorMessage="La descripción es obligatoria." Text="*" />
        <asp:RegularExpressionValidator ID="revDescripcionProducto" runat="server" ControlToValidate="txtDescripcionProducto" ValidationExpression="^[\s\S]{1,500}$" ErrorMessage="La descripción admite hasta 500 caracteres." Text="*" /></p>
    <asp:Button ID="btnCrearTicket" runat="server" Text="Crear ticket" OnClick="BtnCrearTicket_Click" />
    <asp:Label ID="lblMensaje" runat="server" Visible="false" />
</asp:Content>
