/// <summary>
/// The fight's UDP link as handed to hotfix scripts (through the XLua bridge). The game's own UDP
/// traffic goes through ConnectAPI.
/// </summary>
public class UdpSocket
{
}
