<%@ Application Inherits="MvcApplication2.MvcApplication" Language="C#" %>
