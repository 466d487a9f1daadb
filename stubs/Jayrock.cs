// Stand-in for Jayrock, which no registry serves: calls the handler's method named by a JSON-RPC call.
using System.Collections;
using System.IO;
using System.Web;
using System.Web.Script.Serialization;
namespace Jayrock.JsonRpc { }
namespace Jayrock.JsonRpc.Web {
    public abstract class JsonRpcHandler : IHttpHandler {
        public bool IsReusable { get { return false; } }
        public void ProcessRequest(HttpContext context) {
            var json = new JavaScriptSerializer();
            var call = (IDictionary)json.DeserializeObject(new StreamReader(context.Request.InputStream).ReadToEnd());
            var result = GetType().GetMethod((string)call["method"]).Invoke(this, (object[])call["params"]);
            context.Response.Write(json.Serialize(new { id = call["id"], result }));
        }
    }
}
