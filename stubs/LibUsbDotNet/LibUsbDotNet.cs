// Stand-in for the LibUsbDotNet library, which no package registry here serves. It holds only the
// types and members that the tool calls, written from those calls, and does the work of a USB
// library over the devices attached to it with UsbDevice.Attach: here the stand-in devices of stubs/.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using LibUsbDotNet.Info;
using LibUsbDotNet.Main;

namespace LibUsbDotNet
{
    public interface IUsbDevice
    {
        bool SetConfiguration(byte config);
        bool ClaimInterface(int interfaceID);
        bool ReleaseInterface(int interfaceID);
    }

    public class UsbError : EventArgs
    {
        public UsbError(string description, string win32ErrorString, int win32ErrorNumber)
        {
            Description = description;
            Win32ErrorString = win32ErrorString;
            Win32ErrorNumber = win32ErrorNumber;
        }

        public string Description { get; }
        public string Win32ErrorString { get; }
        public int Win32ErrorNumber { get; }
    }

    /// <summary>
    /// An open handle to one attached interface. The static members keep the list of attached
    /// interfaces (the bus) and of open handles.
    /// </summary>
    public class UsbDevice : IUsbDevice
    {
        internal static readonly object sync = new object();
        private static readonly List<UsbRegistry> attached = new List<UsbRegistry>();
        private static readonly List<UsbDevice> opened = new List<UsbDevice>();
        private readonly List<UsbEndpointReader> readers = new List<UsbEndpointReader>();

        static UsbDevice()
        {
            // The stand-in drone is plugged in when the library loads.
            StandInDevices.StandInDrone.Attach();
        }

        public static event EventHandler<UsbError> UsbErrorEvent;

        public static string LastErrorString { get; private set; } = "";

        public static UsbRegDeviceList AllDevices
        {
            get
            {
                lock (sync)
                {
                    UsbRegDeviceList list = new UsbRegDeviceList();
                    list.AddRange(attached);
                    return list;
                }
            }
        }

        public static UsbDevice OpenUsbDevice(Predicate<UsbRegistry> match)
        {
            foreach (UsbRegistry registry in AllDevices)
            {
                if (match(registry) && registry.Open(out UsbDevice device))
                    return device;
            }
            return null;
        }

        /// <summary>
        /// Closes every handle still open.
        /// </summary>
        public static void Exit()
        {
            lock (sync)
            {
                foreach (UsbDevice device in opened.ToArray())
                    device.Close();
            }
        }

        public static void Attach(UsbRegistry registry)
        {
            lock (sync)
            {
                if (!attached.Contains(registry))
                    attached.Add(registry);
            }
        }

        /// <summary>
        /// Takes the interface off the bus; each open reader of it reports the loss once.
        /// </summary>
        public static void Detach(UsbRegistry registry)
        {
            lock (sync)
            {
                attached.Remove(registry);
                foreach (UsbEndpointReader reader in readersOf(registry))
                {
                    reader.Fail(new UsbError("PipeTransferSubmit Ep 0x" + reader.Endpoint.ToString("X2") + " failed: the device is gone.",
                        "The device is not connected.", 433));
                }
            }
        }

        internal static bool Open(UsbRegistry registry, out UsbDevice device)
        {
            lock (sync)
            {
                device = attached.Contains(registry) ? new UsbDevice(registry) : null;
                if (device != null)
                    opened.Add(device);
                return device != null;
            }
        }

        internal static void Deliver(UsbRegistry registry, byte endpoint, byte[] data)
        {
            lock (sync)
            {
                foreach (UsbEndpointReader reader in readersOf(registry))
                {
                    if (reader.Endpoint == endpoint)
                        reader.Enqueue(data);
                }
            }
        }

        /// <summary>
        /// The readers open on this interface; called holding sync.
        /// </summary>
        private static IEnumerable<UsbEndpointReader> readersOf(UsbRegistry registry)
        {
            return opened.Where(d => d.UsbRegistryInfo == registry).SelectMany(d => d.readers);
        }

        internal static void RaiseError(UsbEndpointReader reader, UsbError error)
        {
            LastErrorString = error.Description;
            UsbErrorEvent?.Invoke(reader, error);
        }

        private UsbDevice(UsbRegistry registry)
        {
            UsbRegistryInfo = registry;
            IsOpen = true;
        }

        public UsbRegistry UsbRegistryInfo { get; }

        public bool IsOpen { get; private set; }

        public UsbDeviceInfo Info
        {
            get { return UsbRegistryInfo.Info; }
        }

        public ReadOnlyCollection<UsbConfigInfo> Configs
        {
            get { return UsbRegistryInfo.Configs; }
        }

        public UsbEndpointReader OpenEndpointReader(ReadEndpointID endpointID)
        {
            UsbEndpointReader reader = new UsbEndpointReader((byte)endpointID);
            lock (sync)
            {
                readers.Add(reader);
            }
            return reader;
        }

        public UsbEndpointWriter OpenEndpointWriter(WriteEndpointID endpointID)
        {
            return new UsbEndpointWriter(this, (byte)endpointID);
        }

        public bool Close()
        {
            lock (sync)
            {
                IsOpen = false;
                opened.Remove(this);
                foreach (UsbEndpointReader reader in readers)
                    reader.Stop();
                readers.Clear();
            }
            return true;
        }

        public bool SetConfiguration(byte config)
        {
            return UsbRegistryInfo.Configs.Any(c => c.ConfigurationValue == config);
        }

        public bool ClaimInterface(int interfaceID)
        {
            return interfaceID == UsbRegistryInfo.InterfaceNumber;
        }

        public bool ReleaseInterface(int interfaceID)
        {
            return interfaceID == UsbRegistryInfo.InterfaceNumber;
        }

        internal ErrorCode Transfer(byte endpoint, byte[] buffer, out int transferLength)
        {
            transferLength = 0;
            lock (sync)
            {
                if (!IsOpen || !attached.Contains(UsbRegistryInfo))
                {
                    LastErrorString = "Write to endpoint 0x" + endpoint.ToString("X2") + " failed: the device is not connected.";
                    return ErrorCode.DeviceNotFound;
                }
            }
            transferLength = buffer.Length;
            UsbRegistryInfo.DataWritten?.Invoke(endpoint, (byte[])buffer.Clone());
            return ErrorCode.None;
        }
    }

    /// <summary>
    /// Hands each transfer that reaches its IN endpoint to DataReceived, in order, on its own worker
    /// thread while DataReceivedEnabled is set.
    /// </summary>
    public class UsbEndpointReader
    {
        private readonly BlockingCollection<object> queue = new BlockingCollection<object>();
        private volatile bool stopped;

        internal UsbEndpointReader(byte endpoint)
        {
            Endpoint = endpoint;
            new Thread(() =>
            {
                foreach (object item in queue.GetConsumingEnumerable())
                {
                    if (stopped)
                        return;
                    if (item is UsbError error)
                    {
                        UsbDevice.RaiseError(this, error);
                        return;
                    }
                    byte[] data = (byte[])item;
                    if (DataReceivedEnabled)
                        DataReceived?.Invoke(this, new EndpointDataEventArgs(data, data.Length));
                }
            }) { IsBackground = true }.Start();
        }

        internal byte Endpoint { get; }

        public event EventHandler<EndpointDataEventArgs> DataReceived;

        public bool DataReceivedEnabled { get; set; }

        // Enqueue, Fail and Stop are called holding UsbDevice.sync, so none adds after the end.
        internal void Enqueue(object item)
        {
            if (!queue.IsAddingCompleted)
                queue.Add(item);
        }

        internal void Fail(UsbError error)
        {
            Enqueue(error);
            queue.CompleteAdding();
        }

        internal void Stop()
        {
            stopped = true;
            queue.CompleteAdding();
        }
    }

    public class UsbEndpointWriter
    {
        private readonly UsbDevice device;
        private readonly byte endpoint;

        internal UsbEndpointWriter(UsbDevice device, byte endpoint)
        {
            this.device = device;
            this.endpoint = endpoint;
        }

        public ErrorCode Write(byte[] buffer, int timeout, out int transferLength)
        {
            return device.Transfer(endpoint, buffer, out transferLength);
        }
    }
}

namespace LibUsbDotNet.Main
{
    public enum ErrorCode
    {
        None = 0,
        DeviceNotFound = -1
    }

    public enum ReadEndpointID : byte
    {
        Ep01 = 0x81, Ep02, Ep03, Ep04, Ep05, Ep06, Ep07, Ep08, Ep09, Ep10, Ep11, Ep12, Ep13, Ep14, Ep15
    }

    public enum WriteEndpointID : byte
    {
        Ep01 = 0x01, Ep02, Ep03, Ep04, Ep05, Ep06, Ep07, Ep08, Ep09, Ep10, Ep11, Ep12, Ep13, Ep14, Ep15
    }

    public class EndpointDataEventArgs : EventArgs
    {
        public EndpointDataEventArgs(byte[] buffer, int count)
        {
            Buffer = buffer;
            Count = count;
        }

        public byte[] Buffer { get; }
        public int Count { get; }
    }

    public class UsbRegDeviceList : List<UsbRegistry>
    {
    }

    /// <summary>
    /// One interface of a device as the system lists it. DataWritten is the device's side: it gets
    /// what the host writes to an OUT endpoint; the device answers with SendToHost.
    /// </summary>
    public class UsbRegistry
    {
        internal readonly Action<byte, byte[]> DataWritten;

        public UsbRegistry(string fullName, string symbolicName, string devicePath, Guid interfaceGuid,
            UsbDeviceInfo info, UsbConfigInfo config, int interfaceNumber, Action<byte, byte[]> dataWritten)
        {
            FullName = fullName;
            SymbolicName = symbolicName;
            DevicePath = devicePath;
            DeviceInterfaceGuids = new[] { interfaceGuid };
            Info = info;
            Configs = new ReadOnlyCollection<UsbConfigInfo>(new[] { config });
            InterfaceNumber = interfaceNumber;
            DataWritten = dataWritten;
        }

        public string FullName { get; }
        public string SymbolicName { get; }
        public string DevicePath { get; }
        public Guid[] DeviceInterfaceGuids { get; }
        internal UsbDeviceInfo Info { get; }
        internal ReadOnlyCollection<UsbConfigInfo> Configs { get; }
        internal int InterfaceNumber { get; }

        public bool Open(out UsbDevice usbDevice)
        {
            return UsbDevice.Open(this, out usbDevice);
        }

        public void SendToHost(byte endpoint, byte[] data)
        {
            UsbDevice.Deliver(this, endpoint, data);
        }
    }
}

namespace LibUsbDotNet.Info
{
    public class UsbDeviceInfo
    {
        private readonly ushort vendorId, productId;
        private readonly string manufacturer, product, serialNumber;

        public UsbDeviceInfo(ushort vendorId, ushort productId, string manufacturer, string product, string serialNumber)
        {
            this.vendorId = vendorId;
            this.productId = productId;
            this.manufacturer = manufacturer;
            this.product = product;
            this.serialNumber = serialNumber;
        }

        public override string ToString()
        {
            return "VendorID:0x" + vendorId.ToString("X4") + " ProductID:0x" + productId.ToString("X4") +
                " Manufacturer:" + manufacturer + " Product:" + product + " SerialNumber:" + serialNumber;
        }
    }

    public class UsbConfigInfo
    {
        public UsbConfigInfo(byte configurationValue, params UsbInterfaceInfo[] interfaces)
        {
            ConfigurationValue = configurationValue;
            InterfaceInfoList = new ReadOnlyCollection<UsbInterfaceInfo>(interfaces);
        }

        public byte ConfigurationValue { get; }
        public ReadOnlyCollection<UsbInterfaceInfo> InterfaceInfoList { get; }

        public override string ToString()
        {
            return "Config ConfigurationValue:" + ConfigurationValue + " NumInterfaces:" + InterfaceInfoList.Count;
        }
    }

    public class UsbInterfaceInfo
    {
        private readonly byte interfaceNumber, interfaceClass;

        public UsbInterfaceInfo(byte interfaceNumber, byte interfaceClass, params UsbEndpointInfo[] endpoints)
        {
            this.interfaceNumber = interfaceNumber;
            this.interfaceClass = interfaceClass;
            EndpointInfoList = new ReadOnlyCollection<UsbEndpointInfo>(endpoints);
        }

        public ReadOnlyCollection<UsbEndpointInfo> EndpointInfoList { get; }

        public override string ToString()
        {
            return "Interface InterfaceID:" + interfaceNumber + " Class:0x" + interfaceClass.ToString("X2") +
                " NumEndpoints:" + EndpointInfoList.Count;
        }
    }

    public class UsbEndpointInfo
    {
        private readonly byte endpointAddress, attributes;
        private readonly ushort maxPacketSize;

        public UsbEndpointInfo(byte endpointAddress, byte attributes, ushort maxPacketSize)
        {
            this.endpointAddress = endpointAddress;
            this.attributes = attributes;
            this.maxPacketSize = maxPacketSize;
        }

        public override string ToString()
        {
            return "Endpoint EndpointID:0x" + endpointAddress.ToString("X2") + " Attributes:0x" + attributes.ToString("X2") +
                " MaxPacketSize:" + maxPacketSize;
        }
    }
}
