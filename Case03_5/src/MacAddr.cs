/*
 * Lists the machine's network adapters through the native GetAdaptersAddresses call and formats
 * their hardware (MAC) addresses. Both public methods allocate an unmanaged buffer and retry once
 * with the size the API reports. They then copy adapter records into the marshaled class and free
 * the buffer. The list method also reads each adapter's IP settings from the registry.
 */
using System;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Collections;
namespace Case03_5
{
    public class MacAddr
    {
        /// <summary>
        /// Scratch value that GetMacAddressList resets and rebuilds for each adapter with static
        /// addresses.
        /// </summary>
        private string P_NetIP = "";

        /// <summary>
        /// Field order and types mirror the start of the native adapter record, so PtrToStructure
        /// copies fields by position; reordering or inserting a field shifts every later offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class IP_Adapter_Addresses
        {
            public uint Length;
            public uint IfIndex;
            public IntPtr Next;
            public IntPtr AdapterName;
            public IntPtr FirstUnicastAddress;
            public IntPtr FirstAnycastAddress;
            public IntPtr FirstMulticastAddress;
            public IntPtr FirstDnsServerAddress;
            public IntPtr DnsSuffix;
            public IntPtr Description;
            public IntPtr FriendlyName;
            /// <summary>
            /// The native record holds the hardware address in a fixed 8-byte array, and both
            /// methods read only its first 6 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] PhysicalAddress;
            public uint PhysicalAddressLength;
            public uint flags;
            public uint Mtu;
            public uint IfType;
            public uint OperStatus;
            public uint Ipv6IfIndex;
            public uint ZoneIndices;
            public IntPtr FirstPrefix;
        }

        [DllImport("Iphlpapi.dll", EntryPoint = "GetAdaptersAddresses")]
        public static extern uint GetAdaptersAddresses(uint Family, uint flags,
            IntPtr Reserved, IntPtr PAdaptersAddresses, ref uint pOutBufLen);

        // Gets The MAC Address
        public string GetMacAddress()
        {
            string macAddress = string.Empty;
            uint outBufLen = 100;
            IP_Adapter_Addresses adapter = new IP_Adapter_Addresses();
            IntPtr Addr = Marshal.AllocHGlobal(100);

            // Family 0 asks for all address families. When the 100-byte buffer is too small, the
            // call returns 111 and writes the needed size into outBufLen, which the branch uses
            // for one retry.
            uint val = GetAdaptersAddresses(0, 0, IntPtr.Zero, Addr, ref outBufLen);
            if (val == 111)
            {
                Marshal.FreeHGlobal(Addr);
                Addr = Marshal.AllocHGlobal((Int32)outBufLen);
                val = GetAdaptersAddresses(0, 0, IntPtr.Zero, Addr, ref outBufLen);
            }
            // Only the first adapter in the chain is copied, so the buffer can be freed at once
            // because PhysicalAddress is now a managed array.
            Marshal.PtrToStructure(Addr, adapter);
            Marshal.FreeHGlobal(Addr);
            for (int i = 0; i < 6; i++)
            {
                // Gives twelve uppercase hex digits with no separators, e.g. bytes 00 1A 2B 3C 4D
                // 5E become 001A2B3C4D5E.
                macAddress += string.Format("{0:X2}", adapter.PhysicalAddress[i]);
            }
            return macAddress;
        }


        // Gets The MAC Address
        public ArrayList GetMacAddressList()
        {
            //IPv4 = 2, IPv6 = 23
            ArrayList MacAddressList = new ArrayList();
            uint outBufLen = 100;
            IP_Adapter_Addresses adapter = new IP_Adapter_Addresses();
            IntPtr Addr = Marshal.AllocHGlobal(100);

            uint val = GetAdaptersAddresses(0, 0, IntPtr.Zero, Addr, ref outBufLen);
            if (val == 111)
            {
                Marshal.FreeHGlobal(Addr);
                Addr = Marshal.AllocHGlobal((Int32)outBufLen);
                val = GetAdaptersAddresses(0, 0, IntPtr.Zero, Addr, ref outBufLen);
            }

            // The Next pointers and the name pointers point into this same buffer, so Addr is
            // freed only after the loop has walked the whole chain.
            IntPtr next = Addr;

            while (next != IntPtr.Zero)
            {

                Marshal.PtrToStructure(next, adapter);
                string adapterName = Marshal.PtrToStringAnsi(adapter.AdapterName);

                string FriendlyName = Marshal.PtrToStringAuto(adapter.FriendlyName);
                string macAddress = string.Empty;
                for (int i = 0; i < 6; i++)
                {
                    macAddress += string.Format("{0:X2}", adapter.PhysicalAddress[i]);
                    if (i < 5)
                        macAddress += ":";
                }

                RegistryKey interfaceKey = Registry.LocalMachine;
                RegistryKey myKey = interfaceKey.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces");
                // The adapter name is the subkey name under the Tcpip interfaces key, and an
                // adapter with no such subkey adds nothing to the list.
                RegistryKey sub = myKey.OpenSubKey(adapterName);
                if(sub != null)
                {
                    // If a DhcpIPAddress value is present, the entry uses it; otherwise the entry
                    // uses the IPAddress multi-string value.
                    string DhcpIPAddress = (string)sub.GetValue("DhcpIPAddress");
                    if (DhcpIPAddress != null)
                    {
                        //動態
                        //DHCP Enable
                        string NICName = "Network adapter: " + FriendlyName.ToString();
                        string ip = "IP Address: " + DhcpIPAddress;
                        string mac = "MAC Address: " + macAddress;
                        MacAddressList.Add(NICName + "<>" + ip + "<>" + mac);
                    }
                    else
                    {
                        //靜態
                        string[] ip = sub.GetValue("IPAddress") as string[] ?? new string[0];
                        string NICName = "Network adapter: " + FriendlyName.ToString();
                        P_NetIP = "";
                        for (int i = 0; i < ip.Length; i++)
                        {
                            P_NetIP = P_NetIP + "IP Address: " + ip[i];
                        }
                        string mac = "MAC Address: " + macAddress;
                        // Each entry joins its three labeled parts with <>, and the MAC part is
                        // written as colon-separated pairs such as 00:1A:2B:3C:4D:5E.
                        MacAddressList.Add(NICName + "<>" + P_NetIP + "<>" + mac);
                    }
                    sub.Close();
                }
                myKey.Close();
                next = adapter.Next;
            }
            Marshal.FreeHGlobal(Addr);
            return MacAddressList;
        }
    }
}
