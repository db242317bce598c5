/*
 * Carries the ID and interface index that Example sets before handing the device to
 * PersistentStorage.
 */
using System;

namespace GHIElectronics.NETMF.USBHost
{
    public class USBH_Device
    {
        public UInt32 ID;
        public byte INTERFACE_INDEX;
    }
}
