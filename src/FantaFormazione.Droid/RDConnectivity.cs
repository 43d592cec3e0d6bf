using System;
using Plugin.Connectivity;
namespace FantaFormazione
{
    class RDConnectivity
    {
        public static Boolean Connesso
        {
            get
            {
                // Read from Plugin.Connectivity on every access; nothing is cached here.
                return CrossConnectivity.Current.IsConnected;
            }
        }
    }
}
