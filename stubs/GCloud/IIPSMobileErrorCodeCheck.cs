// Stand-in for the GCloud/IIPS update SDK's error-code check: an error code carries its type in bits 20-27.
public class IIPSMobileErrorCodeCheck
{
    public const int error_type_inner_error = 2;
    public const int error_type_device_hasno_space = 3;

    public class ErrorCodeInfo
    {
        public int m_nErrorType;
        public int m_nErrorCode;
    }

    public static int MakeErrorCode(int errorType, int code)
    {
        return (errorType << 20) | (code & 0xFFFFF);
    }

    public static ErrorCodeInfo CheckIIPSErrorCode(int errorCode)
    {
        return new ErrorCodeInfo { m_nErrorType = (errorCode >> 20) & 0xFF, m_nErrorCode = errorCode & 0xFFFFF };
    }
}
