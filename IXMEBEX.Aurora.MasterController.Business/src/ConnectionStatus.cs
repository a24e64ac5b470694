/*
 * Three connection states; Connected is zero, so it is the default value.
 */
namespace IXMEBEX.Aurora.MasterController.Business
{
    public enum ConnectionStatus
    {
        Connected = 0,
        Unavailable = 1,
        Disconnected = 2
    };
}
