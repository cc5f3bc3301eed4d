/*
 * Exposes a protobuf file descriptor through a read-only static property that returns a private
 * static field unchanged.
 */
namespace Battle.Grpc {
  public static partial class SsGameReflection {
    #region Descriptor
    public static Google.Protobuf.Reflection.FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static Google.Protobuf.Reflection.FileDescriptor descriptor;
    #endregion
  }
}
