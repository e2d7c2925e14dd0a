/*
 * Defines the program's exception types, all derived from the abstract DravaVoException so callers
 * can catch them with one handler. The network and proxy types carry no message, while the
 * business, SDK and UI types take one; for the SDK type, the message is the native result code as
 * text.
 */
using System;

namespace ObleLin.Service
{
    public abstract class DravaVoException : Exception
    {
        public DravaVoException(string message) : base(message)
        {
        }
        public DravaVoException()
        {

        }
    }

    /// <summary>
    /// Thrown by BaseService when there is no connection or when a request fails for any reason
    /// other than a 407.
    /// </summary>
    public class DravaVoNetworkException : DravaVoException
    {
        public DravaVoNetworkException()
        {

        }
    }

    /// <summary>
    /// 连接代理错误
    /// </summary>
    public class DravaVoProxyServerException : DravaVoException
    {
        public DravaVoProxyServerException()
        {

        }
    }

    public class DravaVoSerivceBizException : DravaVoException
    {
        public DravaVoSerivceBizException(string message) : base(message)
        {

        }
    }

    public class DravaVoSDKException : DravaVoException
    {
        public DravaVoSDKException(string message) : base(message)
        {

        }
    }

}

namespace ObleLin
{
    /// <summary>
    /// An error the program shows to the user; the message is the key of a string resource.
    /// </summary>
    public class DravaVoUIBizException : ObleLin.Service.DravaVoException
    {
        public DravaVoUIBizException(string message) : base(message)
        {

        }
    }
}
