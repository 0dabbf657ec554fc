// A stand-in for the drone, a device that is not rebuilt here: it only lets the tool's code run.
// It sits on the USB library stand-in as two interfaces, attached when the library loads. Each valid
// DUML packet written to endpoint 0x05 of interface 4 gets one plain answer on endpoint 0x85, shaped
// after the replies that the tool's code waits for; its serials and texts are the stand-in's own.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using LibUsbDotNet;
using LibUsbDotNet.Info;
using LibUsbDotNet.Main;

namespace StandInDevices
{
    public static class StandInDrone
    {
        private const string FirmwareText = "Stand-in drone firmware data\nversion 00.00.0001\nno device attached\n";

        private static readonly UsbDeviceInfo info = new UsbDeviceInfo(0xFFFF, 0x0001, "Stand-in", "Stand-in drone", "STANDIN0001");
        private static readonly UsbRegistry interface0 = Interface(0, 0x81, 0x01, null);
        private static readonly UsbRegistry interface4 = Interface(4, 0x85, 0x05, Received);
        private static bool attached;
        private static bool factoryMode;
        private static bool factoryModeAfterReboot;

        /// <summary>
        /// Powers the drone on; a factory mode change asked for before takes effect here.
        /// </summary>
        public static void Attach()
        {
            lock (info)
            {
                if (attached)
                    return;
                attached = true;
                factoryMode = factoryModeAfterReboot;
            }
            UsbDevice.Attach(interface0);
            UsbDevice.Attach(interface4);
        }

        public static void Detach()
        {
            lock (info)
            {
                attached = false;
            }
            UsbDevice.Detach(interface0);
            UsbDevice.Detach(interface4);
        }

        private static UsbRegistry Interface(byte number, byte inEndpoint, byte outEndpoint, Action<byte, byte[]> received)
        {
            UsbConfigInfo config = new UsbConfigInfo(1, new UsbInterfaceInfo(number, 0xFF,
                new UsbEndpointInfo(inEndpoint, 0x02, 512), new UsbEndpointInfo(outEndpoint, 0x02, 512)));
            return new UsbRegistry("Stand-in drone USB device, Interface " + number, "standin-drone-if" + number,
                "/dev/standin/drone/if" + number, new Guid(0x5ba6d1e0, 0, number, 0, 0, 0, 0, 0, 0, 0, 0), info, config, number, received);
        }

        private static void Received(byte endpoint, byte[] packet)
        {
            if (endpoint != 0x05 || !IsValid(packet))
                return;
            byte set = packet[9], id = packet[10];
            byte[] payload = packet.Skip(11).Take(packet.Length - 13).ToArray();
            byte[] reply = { 0 };
            byte[] stages = null;
            switch (set << 8 | id)
            {
                case 0x000B:
                    if (payload.Skip(1).FirstOrDefault() == 2)
                    {
                        Later(200, Detach);
                        return;
                    }
                    Later(200, () =>
                    {
                        Detach();
                        Later(3000, Attach);
                    });
                    break;
                case 0x0044:
                    string text = Encoding.ASCII.GetString(payload);
                    if (text.Contains("start_factory"))
                        factoryModeAfterReboot = true;
                    if (text.Contains("stop_factory"))
                        factoryModeAfterReboot = false;
                    break;
                case 0x004F:
                    reply = new byte[9 + 256];
                    byte[] firmware = Encoding.ASCII.GetBytes(FirmwareText).Skip((payload[2] - 1) * 256).Take(256).ToArray();
                    firmware.CopyTo(reply, 9);
                    break;
                case 0x0051:
                    reply = new byte[27];
                    Encoding.ASCII.GetBytes("STANDINDRONE00000001").CopyTo(reply, 7);
                    break;
                case 0x03E3:
                    reply = payload;
                    break;
                case 0x0408:
                    reply = new byte[payload[0] == 1 ? 2 : 1];
                    stages = payload[0] == 1 ? new byte[] { 0x52, 0x53, 0x54, 0x55 }
                        : payload[0] == 2 ? new byte[] { 0x11, 0x12, 0x14, 0x16, 0x17 }
                        : new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06 };
                    break;
                case 0x041D:
                    reply = new byte[] { 0 }.Concat(Encoding.ASCII.GetBytes("STANDINGIMBAL1")).ToArray();
                    break;
                case 0x0468:
                    reply = new byte[4];
                    break;
                case 0x2426:
                    reply = new byte[36];
                    Encoding.ASCII.GetBytes("STANDINCAM" + payload[payload.Length - 2].ToString("X2") + payload[payload.Length - 1].ToString("X2")).CopyTo(reply, 4);
                    break;
            }
            byte flags = (byte)(set == 0x00 && id == 0x44 ? 0xC0 : 0x80);
            interface4.SendToHost(0x85, Packet(packet[5], packet[4], packet[6], packet[7], flags, set, id, reply));
            if (stages != null)
                Progress(packet[4], stages);
        }

        /// <summary>
        /// Calibration progress from the gimbal to the requester, then the result: 64 00 in
        /// factory mode, 64 03 out of it.
        /// </summary>
        private static void Progress(byte requester, byte[] stages)
        {
            new Thread(() =>
            {
                foreach (byte stage in stages)
                {
                    Thread.Sleep(300);
                    interface4.SendToHost(0x85, Packet(0x04, requester, 0, 0, 0x00, 0x04, 0x30, new byte[] { stage, 0x01 }));
                }
                Thread.Sleep(300);
                interface4.SendToHost(0x85, Packet(0x04, requester, 0, 0, 0x00, 0x04, 0x30, new byte[] { 0x64, (byte)(factoryMode ? 0x00 : 0x03) }));
            }) { IsBackground = true }.Start();
        }

        private static void Later(int milliseconds, Action action)
        {
            new Thread(() =>
            {
                Thread.Sleep(milliseconds);
                action();
            }) { IsBackground = true }.Start();
        }

        private static byte[] Packet(byte sender, byte receiver, byte sequence0, byte sequence1, byte flags, byte set, byte id, byte[] payload)
        {
            int length = 13 + payload.Length;
            List<byte> packet = new List<byte> { 0x55, (byte)length, (byte)(0x04 | length >> 8) };
            packet.Add((byte)Crc(packet, 0x77, 0x8C));
            packet.AddRange(new[] { sender, receiver, sequence0, sequence1, flags, set, id });
            packet.AddRange(payload);
            int crc16 = Crc(packet, 0x3692, 0x8408);
            packet.Add((byte)crc16);
            packet.Add((byte)(crc16 >> 8));
            return packet.ToArray();
        }

        private static bool IsValid(byte[] packet)
        {
            int length = (packet.Length < 13 ? 0 : packet[1] | packet[2] << 8) & 1023;
            if (packet.Length < 13 || packet[0] != 0x55 || length < 13 || length > packet.Length)
                return false;
            int crc16 = Crc(packet.Take(length - 2), 0x3692, 0x8408);
            return Crc(packet.Take(3), 0x77, 0x8C) == packet[3] && packet[length - 2] == (byte)crc16 && packet[length - 1] == (byte)(crc16 >> 8);
        }

        /// <summary>
        /// The reflected CRC that DUML uses, with its initial value and polynomial.
        /// </summary>
        private static int Crc(IEnumerable<byte> bytes, int initial, int polynomial)
        {
            int crc = initial;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ polynomial : crc >> 1;
            }
            return crc;
        }
    }
}
