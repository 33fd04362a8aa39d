<%@ Application Inherits="QuareRel.Global" %>
