/*
 * Opens a storage device through native runtime code, either by a device ID string or from a USB
 * host mass storage device. Both USB constructors forward the device's ID and interface index,
 * plus a logical unit number, to one native helper. Mounting, unmounting, SD card detection and
 * disposal are all native.
 */
using System;
using System.Runtime.CompilerServices;

namespace GHIElectronics.NETMF.IO
{
    public class PersistentStorage : IDisposable
    {
        /// <summary>
        /// Not touched by the managed code; fields declared here are laid out for the native
        /// InternalCall methods.
        /// </summary>
        private byte disposed;
        internal UInt32 ID;

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool DetectSDCard();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void Dispose();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern PersistentStorage(string DeviceID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern ~PersistentStorage();

        /// <summary>
        /// Native setup shared by both USB constructors, which pass their arguments through
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern void PersistentStorage_Helper(UInt32 USBH_Device_ID, byte USBH_Device_INTERFACE_INDEX, byte massStorageLogicalUnit);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void MountFileSystem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void UnmountFileSystem();

        /// <summary>
        /// Uses logical unit 0, the same as calling the two-argument overload with 0.
        /// </summary>
        public PersistentStorage(USBHost.USBH_Device usbDevice)
        {
            this.PersistentStorage_Helper(usbDevice.ID, usbDevice.INTERFACE_INDEX, 0);
        }

        public PersistentStorage(USBHost.USBH_Device usbDevice, byte massStorageLogicalUnit)
        {
            this.PersistentStorage_Helper(usbDevice.ID, usbDevice.INTERFACE_INDEX, massStorageLogicalUnit);
        }
    }
}
