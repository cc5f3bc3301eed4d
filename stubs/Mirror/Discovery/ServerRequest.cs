// Stand-in for Mirror's network discovery ServerRequest (no fields on the wire).
namespace Mirror.Discovery
{
    public partial struct ServerRequest : NetworkMessage { }
}
