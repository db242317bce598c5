/*
 * Lists the root files of an SD card, if one is detected, then of a USB device through two
 * PersistentStorage constructors; each storage is mounted, listed, unmounted and disposed in turn.
 */
using System;
using System.IO;
using GHIElectronics.NETMF.IO;
using GHIElectronics.NETMF.USBHost;

class Example
{
    static void List(PersistentStorage storage, string root)
    {
        // Mounting comes first so Directory.GetFiles can read under root.
        storage.MountFileSystem();
        foreach (string file in Directory.GetFiles(root))
            Console.WriteLine(file);
        storage.UnmountFileSystem();
        storage.Dispose();
    }

    static void Main()
    {
        if (PersistentStorage.DetectSDCard())
            List(new PersistentStorage("SD"), "SD");
        USBH_Device usbDevice = new USBH_Device { ID = 1, INTERFACE_INDEX = 2 };
        List(new PersistentStorage(usbDevice), "USB");
        List(new PersistentStorage(usbDevice, 1), "USB");
    }
}
