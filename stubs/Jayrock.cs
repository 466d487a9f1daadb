// Stand-in for Jayrock: calls the JSON-RPC method that a call names.
using System.Collections;
using System.IO;
using System.Web;
using System.Web.Script.Serialization;
namespace Jayrock.JsonRpc { public class JsonRpcMethodAttribute : System.Attribute { public JsonRpcMethodAttribute(string name = null) { } } }
namespace Jayrock.JsonRpc.Web {
    public abstract class JsonRpcHandler : IHttpHandler {
        public bool IsReusable { get { return false; } }
        public void ProcessRequest(HttpContext context) {
            var json = new JavaScriptSerializer();
            var call = (IDictionary)json.DeserializeObject(new StreamReader(context.Request.InputStream).ReadToEnd());
            // Uses the CLR method name and ignores the attribute's name, unlike Jayrock, which
            // dispatches by the JsonRpcMethod name.
            var method = GetType().GetMethod((string)call["method"]);
            if (!method.IsDefined(typeof(JsonRpcMethodAttribute), true)) throw new System.MissingMethodException();
            var result = method.Invoke(this, (object[])call["params"]);
            context.Response.Write(json.Serialize(new { id = call["id"], result }));
        }
    }
}
