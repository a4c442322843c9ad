// Stand-in for the tsf4g TDR runtime (tsf4g_tdr_csharp): the text buffer that visualize writes to (used only as a type).
namespace tsf4g_tdr_csharp
{
    public class TdrVisualBuf
    {
    }
}
