// Stand-in for protobuf-csharp-port (Google.ProtocolBuffers, not served by NuGet): the types that src/zenradex/Archery.cs names.
// Archery.cs never assigns its descriptors (AssignDescriptors is not called), so these only hold what they are given.
using System.Collections.Generic;

namespace Google.ProtocolBuffers
{
    public sealed class ExtensionRegistry { }
}

namespace Google.ProtocolBuffers.Descriptors
{
    public sealed class MessageDescriptor { }

    public sealed class FileDescriptor
    {
        public IList<MessageDescriptor> MessageTypes { get; } = new List<MessageDescriptor>();
    }
}

namespace Google.ProtocolBuffers.FieldAccess
{
    using Google.ProtocolBuffers.Descriptors;

    public sealed class FieldAccessorTable<TMessage, TBuilder>
    {
        public MessageDescriptor Descriptor { get; }
        public string[] PropertyNames { get; }

        public FieldAccessorTable(MessageDescriptor descriptor, string[] propertyNames)
        {
            Descriptor = descriptor;
            PropertyNames = propertyNames;
        }
    }
}

namespace Google.ProtocolBuffers.Collections
{
    public static class Lists { }
}
