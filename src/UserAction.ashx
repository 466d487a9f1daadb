<%@ WebHandler Language="C#" Class="TORMENIX.BLL.UserAction" %>
