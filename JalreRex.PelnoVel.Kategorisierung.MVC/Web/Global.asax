<%@ Application Codebehind="Global.asax.cs" Inherits="JalreRex.PelnoVel.Kategorisierung.MVC.MvcApplication" Language="C#" %>
