/*
 * Two string maps that the native side requests when needed: app SSIDs and extra parameters.
 */
using System.Collections.Generic;

namespace FenvaDex.Union
{
    /// <summary>
    /// 网络参数提供者, 拼接网络参数时由原生端询问
    /// </summary>
    public interface ILGAppParam
    {
        Dictionary<string, string> GetAppSSIDs();

        Dictionary<string, string> GetExtraParams();
    }
}
