using System.Collections.Generic;
using System.Net.Sockets;

namespace UHPC_Control
{
    // State object for reading client data asynchronously  
    public class StateObject
    {
        // Size of receive buffer.  
        public static int BufferSize = ConfigurationModel.LoadedConfiguration.BufferSize;

        // Receive buffer.  
        public byte[] buffer = new byte[BufferSize];

        // Received data string.  
        public List<byte> sb = new List<byte>();

        // Client socket.  
        public Socket workSocket = null;
    }
}
