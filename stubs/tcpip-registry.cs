// Stand-in for the TCP/IP service's registry keys of Windows, which Linux does not have. Built
// with mcs and run with mono (stubs/Stubs.targets does both), it writes, for each interface of
// this machine with an IPv4 address, the key
// HKLM\SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces\<interface name> into Mono's
// registry, as MacAddr.GetMacAddressList reads it: DhcpIPAddress where `ip -4 addr` marks the
// address dynamic, else IPAddress with all of the interface's addresses.
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;

static class TcpipRegistry
{
    static void Main()
    {
        Process ip = Process.Start(new ProcessStartInfo("ip", "-4 -o addr") { RedirectStandardOutput = true, UseShellExecute = false });
        // Each line: "index: name inet address/prefix ... [dynamic] ..."; a veth is named name@peer.
        string[][] lines = ip.StandardOutput.ReadToEnd().Split('\n')
            .Select(line => line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            .Where(fields => fields.Length > 3).ToArray();
        ip.WaitForExit();

        using (RegistryKey interfaces = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces"))
        {
            foreach (IGrouping<string, string[]> adapter in lines.GroupBy(fields => fields[1].Split('@')[0]))
            {
                interfaces.DeleteSubKeyTree(adapter.Key, false);
                using (RegistryKey key = interfaces.CreateSubKey(adapter.Key))
                {
                    string[] dynamic = adapter.FirstOrDefault(fields => fields.Contains("dynamic"));
                    if (dynamic != null)
                        key.SetValue("DhcpIPAddress", dynamic[3].Split('/')[0]);
                    else
                        key.SetValue("IPAddress", adapter.Select(fields => fields[3].Split('/')[0]).ToArray());
                }
            }
        }
    }
}
