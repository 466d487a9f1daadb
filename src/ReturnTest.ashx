<%@ WebHandler Language="C#" Class="TORMENIX.BLL.ReturnTest" %>
