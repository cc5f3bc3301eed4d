// Stand-in for Mirror's NetworkMessage: marker interface of the structs sent with Send<T>/RegisterHandler<T>.
namespace Mirror
{
    public partial interface NetworkMessage { }
}
