<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebUI.GetErrImage" %>
