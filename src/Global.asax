<%@ Application Codebehind="Global.asax.cs" Inherits="CalriTor.WebApiApplication" Language="C#" %>
