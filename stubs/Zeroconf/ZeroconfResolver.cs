// Small stand-in written for this project for the Zeroconf library: an mDNS service browse done with
// Makaretu.Dns.Multicast, giving one host per responding address with a text listing of its services.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Makaretu.Dns;

namespace Zeroconf
{
    public interface IZeroconfHost
    {
    }

    public static class ZeroconfResolver
    {
        private static readonly TimeSpan ScanTime = TimeSpan.FromSeconds(2);

        /// <summary>Asks for the given service types (e.g. "_http._tcp.local.") and lists the hosts that answered within the scan time.</summary>
        public static async Task<IReadOnlyList<IZeroconfHost>> ResolveAsync(IEnumerable<string> protocols)
        {
            List<string> serviceTypes = protocols.ToList();
            Dictionary<IPAddress, List<ResourceRecord>> recordsBySender = new Dictionary<IPAddress, List<ResourceRecord>>();
            using (MulticastService mdns = new MulticastService { UseIpv6 = false })
            {
                mdns.NetworkInterfaceDiscovered += (s, e) => serviceTypes.ForEach(type => mdns.SendQuery(type, DnsClass.IN, DnsType.PTR));
                mdns.AnswerReceived += (s, e) =>
                {
                    lock (recordsBySender)
                    {
                        if (!recordsBySender.TryGetValue(e.RemoteEndPoint.Address, out List<ResourceRecord> records))
                            recordsBySender[e.RemoteEndPoint.Address] = records = new List<ResourceRecord>();
                        records.AddRange(e.Message.Answers.Concat(e.Message.AdditionalRecords));
                    }
                };
                mdns.Start();
                await Task.Delay(ScanTime);
                mdns.Stop();
            }
            lock (recordsBySender)
            {
                return recordsBySender.Select(sender => new ZeroconfHost(sender.Key, serviceTypes, sender.Value))
                    .Where(host => host.Services.Count > 0).ToList<IZeroconfHost>();
            }
        }
    }

    internal class ZeroconfHost : IZeroconfHost
    {
        internal readonly List<(string Type, SRVRecord Location, List<string> Properties)> Services = new List<(string, SRVRecord, List<string>)>();
        private readonly IPAddress address;
        private readonly string displayName = "";

        internal ZeroconfHost(IPAddress address, List<string> serviceTypes, List<ResourceRecord> records)
        {
            this.address = address;
            foreach (string type in serviceTypes)
            {
                PTRRecord pointer = records.OfType<PTRRecord>().FirstOrDefault(r => SameName(r.Name, type));
                SRVRecord location = pointer == null ? null : records.OfType<SRVRecord>().FirstOrDefault(r => r.Name == pointer.DomainName);
                if (location == null)
                    continue;
                if (displayName.Length == 0)
                    displayName = pointer.DomainName.Labels[0];
                List<string> properties = records.OfType<TXTRecord>().Where(r => r.Name == pointer.DomainName).SelectMany(r => r.Strings).ToList();
                Services.Add((type, location, properties));
            }
            // Callers read the "_tcp._tcp.local." port up to the last ", TTL" of the text, so that service is listed last.
            Services = Services.OrderBy(service => SameName(new DomainName(service.Type), "_tcp._tcp.local.")).ToList();
        }

        private static bool SameName(DomainName name, string text)
        {
            return name == new DomainName(text);
        }

        /// <summary>
        /// "Id: a, DisplayName: n, IPs: a, Services: k", then per service "Service: type Port: p, TTL: t, PropertySets: 1"
        /// and its TXT entries as "Key = Value" lines between two "-------------------" lines.
        /// </summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            text.Append($"Id: {address}, DisplayName: {displayName}, IPs: {address}, Services: {Services.Count}\n");
            foreach ((string type, SRVRecord location, List<string> properties) in Services)
            {
                text.Append($"Service: {type} Port: {location.Port}, TTL: {(int)location.TTL.TotalSeconds}, PropertySets: 1\n");
                text.Append("Begin Property Set #0\n-------------------\n");
                foreach (string property in properties)
                {
                    int equals = property.IndexOf('=');
                    text.Append(equals < 0 ? property : property.Substring(0, equals) + " = " + property.Substring(equals + 1)).Append('\n');
                }
                text.Append("-------------------\n");
            }
            return text.ToString();
        }
    }
}
