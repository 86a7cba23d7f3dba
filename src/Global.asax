<%@ Application Language="C#" Inherits="JALLENIX.Onco.Global" %>
