/*
 * Exposes user login and login-form setup as JSON-RPC methods, plus helpers that pass User
 * entities to an EntityControl built for "TORMENIX.Model". Both RPC methods create a fresh
 * UserAction, load every User with "from User", then filter or pick from that list in memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TORMENIX.Model;
using TORMENIX.Com.Alpha.Core.View;
using TORMENIX.Com.Alpha.Core.View.Component;
using Jayrock.JsonRpc;
using Jayrock.JsonRpc.Web;
using TORMENIX.Com.Alpha.Core.DB;



namespace TORMENIX.BLL{
    class UserAction : JsonRpcHandler {
        private EntityControl control;

        public UserAction() {
            control = EntityControl.CreateEntityControl("TORMENIX.Model");
        }
        
        [JsonRpcMethod("Login")]
        public string Login(string username, string password) {
            string strHQL = "from User";
            UserAction userOp = new UserAction();
            // The cast only works if GetEntities returns a List<User> at runtime. Matching
            // compares name and password with exact, case-sensitive equality.
            IList userList = ((List<User>)userOp.GetAllUsers(strHQL)).FindAll(u => u.UserName == username && u.Password == password);
            if (userList.Count > 0) {
                // Returns the first match's email address; the literal "failed" marks no match.
                return ((User)userList[0]).EmailAddress.ToString();
            } else {
                return "failed";
            }
        }
        
        [JsonRpcMethod("LoginInit")]
        public DataView LoginInit()
        {
            DataView dataView = new DataView();
            String strHQL = "from User";
            UserAction userOp = new UserAction();
            IList userList = userOp.GetAllUsers(strHQL);
            if (userList.Count > 0)
            {
                // Prefills the form from whichever user the query returns first, leaving the
                // password field empty.
                User user = (User)userList[0];
                dataView.AddComponent(new Text("username", user.UserName.ToString()));
                dataView.AddComponent(new Text("password", ""));
                return dataView;
            }
            else
            {
                // With no users at all, the RPC result is null rather than an empty view.
                return null;
            }
        }

        public void AddUser(User user) {
            control.AddEntity(user);
        }
		
        public void UpdateUser(User user, string Id) 
        {
                 control.UpdateEntity(user,user.Id);
        }
		
        public void DeleteUser(User user) 
        {
             control.DeleteEntity(user);
        }

        public IList GetAllUsers(string strHQL) 
        {
            return control.GetEntities(strHQL);
        }
    }

}
