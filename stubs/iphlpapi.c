/*
 * Stand-in for Windows' Iphlpapi.dll, which Linux does not have: GetAdaptersAddresses as
 * MacAddr calls it, built with gcc into libIphlpapi.so. It lists this machine's network
 * interfaces through getifaddrs, one record per interface (the AF_PACKET entry that holds its
 * hardware address), laid out like MacAddr.IP_Adapter_Addresses and chained by Next, with the
 * interface name as AdapterName and FriendlyName; the loopback adapter comes last, as Windows
 * lists it. Family and Flags are not looked at: MacAddr asks for every adapter.
 */
#include <ifaddrs.h>
#include <net/if.h>
#include <netpacket/packet.h>
#include <stdint.h>
#include <string.h>
#include <sys/socket.h>

#define ERROR_BUFFER_OVERFLOW 111

typedef struct Adapter {
    uint32_t Length;
    uint32_t IfIndex;
    struct Adapter *Next;
    char *AdapterName;
    void *FirstUnicastAddress;
    void *FirstAnycastAddress;
    void *FirstMulticastAddress;
    void *FirstDnsServerAddress;
    void *DnsSuffix;
    void *Description;
    char *FriendlyName;
    uint8_t PhysicalAddress[8];
    uint32_t PhysicalAddressLength;
    uint32_t Flags;
    uint32_t Mtu;
    uint32_t IfType;
    uint32_t OperStatus;
    uint32_t Ipv6IfIndex;
    uint32_t ZoneIndices;
    void *FirstPrefix;
} Adapter;

static int is_adapter(const struct ifaddrs *ifa)
{
    return ifa->ifa_addr != NULL && ifa->ifa_addr->sa_family == AF_PACKET;
}

uint32_t GetAdaptersAddresses(uint32_t family, uint32_t flags, void *reserved,
                              Adapter *adapters, uint32_t *size)
{
    struct ifaddrs *list, *ifa;
    size_t count = 0, needed = 0;
    if (getifaddrs(&list) != 0)
        return 1;
    for (ifa = list; ifa != NULL; ifa = ifa->ifa_next)
        if (is_adapter(ifa)) {
            count++;
            needed += sizeof(Adapter) + strlen(ifa->ifa_name) + 1;
        }
    if (*size < needed) {
        *size = (uint32_t)needed;
        freeifaddrs(list);
        return ERROR_BUFFER_OVERFLOW;
    }
    memset(adapters, 0, needed);
    /* The names follow the records in the same buffer. */
    char *name = (char *)(adapters + count);
    Adapter *adapter = adapters;
    for (int loopback = 0; loopback <= 1; loopback++)
        for (ifa = list; ifa != NULL; ifa = ifa->ifa_next) {
            if (!is_adapter(ifa) || ((ifa->ifa_flags & IFF_LOOPBACK) != 0) != loopback)
                continue;
            const struct sockaddr_ll *link = (const struct sockaddr_ll *)ifa->ifa_addr;
            size_t length = link->sll_halen < 8 ? link->sll_halen : 8;
            strcpy(name, ifa->ifa_name);
            adapter->Length = sizeof(Adapter);
            adapter->IfIndex = (uint32_t)link->sll_ifindex;
            adapter->AdapterName = adapter->FriendlyName = name;
            memcpy(adapter->PhysicalAddress, link->sll_addr, length);
            adapter->PhysicalAddressLength = (uint32_t)length;
            adapter->Next = adapter + 1 < adapters + count ? adapter + 1 : NULL;
            name += strlen(name) + 1;
            adapter++;
        }
    freeifaddrs(list);
    return 0;
}
