using System.Collections.Generic;

namespace TORVILOR
{
    /// <summary>
    /// Turns a send package into the request body and fills a receive package from the response
    /// text. The caller hands one to HttpManager.DataConvertor.
    /// </summary>
    public interface IHttpDataConvertor
    {
        byte[] ConvertSendNetDataToBytes(HttpSendPackage sendPackage, Dictionary<string, string> header);
        void FillRevNetData(HttpRevPackage revPackage, string text, Dictionary<string, string> responseHeaders);
    }
}
