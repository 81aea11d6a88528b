/*
 * Wraps a server reply as a result code and an untyped Data payload. After Newtonsoft
 * deserialization, object or array payloads are JObject or JArray values, which Model turns back
 * into text.
 */
namespace Models.model
{
    public class ResponseResult
    {
        private object data;
        private int resultCode;

        public int ResultCode { get => resultCode; set => resultCode = value; }

        public object Data { get => data; set => data = value; }

        public ResponseResult(object data, int resultCode)
        {
            this.Data = data;
            this.resultCode = resultCode;
        }

        public override string ToString()
        {
            return " Data: " + Data +
                    " ResultCode: " + resultCode;
        }


    }
}
