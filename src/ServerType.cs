/*
 * The kinds of server that a ServerConfig can be stored and read for.
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
    public enum ServerType
    {
        EmailCapture,
        AudioVisual
    }
}
