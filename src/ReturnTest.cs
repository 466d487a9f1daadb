/*
 * Jayrock JSON-RPC handler exposing one method that returns a fixed greeting string.
 */
using Jayrock.JsonRpc;
using Jayrock.JsonRpc.Web;


namespace TORMENIX.BLL
{
    internal class ReturnTest : JsonRpcHandler
    {
        [JsonRpcMethod]
        public string Greetings()
        {
            return "Welcome test!";
        }
    }
}
