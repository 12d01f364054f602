<%-- Stand-in for the back office's sign-in page, which is not here: signs in the StaffID and LangID it is given. --%>
<%@ Page Language="C#" %>
<% Session["StaffID"] = Request.Params["StaffID"]; Session["LangID"] = Request.Params["LangID"]; %>
