<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXMEBEX.Aurora.Web.templatePrintPreview" %>
