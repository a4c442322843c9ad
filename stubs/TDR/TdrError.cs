// Stand-in for the tsf4g TDR runtime (tsf4g_tdr_csharp): the error codes its buffers return.
namespace tsf4g_tdr_csharp
{
    public class TdrError
    {
        public enum ErrorType
        {
            TDR_NO_ERROR = 0,
            TDR_ERR_SHORT_BUF_FOR_WRITE = -1,
            TDR_ERR_SHORT_BUF_FOR_READ = -2,
            TDR_ERR_CUTVER_TOO_SMALL = -5,
        }
    }
}
