// Stand-in for WMI (System.Management) under Mono, whose own System.Management throws
// NotImplementedException. Only what Net.cs calls: it answers
// "Select * From Win32_NetworkAdapterConfiguration [Where IPEnabled = True]" from the machine's
// adapters as seen by System.Net.NetworkInformation.NetworkInterface.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{
  /// <summary>WMI namespace to query; nothing to connect to here.</summary>
  public class ManagementScope
  {
    public ManagementScope(string path) { }

    public void Connect() { }
  }

  /// <summary>WQL query text.</summary>
  public class ObjectQuery
  {
    public ObjectQuery(string queryString) { QueryString = queryString; }

    internal string QueryString { get; }
  }

  /// <summary>Runs the one supported query over the machine's network adapters.</summary>
  public class ManagementObjectSearcher : IDisposable
  {
    private readonly string _query;

    public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) { _query = query.QueryString; }

    public ManagementObjectCollection Get()
    {
      var words = _query.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
      var text = string.Join(" ", words).ToLowerInvariant();
      const string From = "select * from win32_networkadapterconfiguration";
      if (text != From && text != From + " where ipenabled = true")
      {
        throw new NotSupportedException("WMI stand-in does not answer: " + _query);
      }

      var all = NetworkInterface.GetAllNetworkInterfaces().Select(n => new ManagementObject(n));
      return new ManagementObjectCollection(text == From ? all : all.Where(o => (bool)o.GetPropertyValue("IPEnabled")));
    }

    /// <summary>Nothing is held here to release.</summary>
    public void Dispose() { }
  }

  /// <summary>Result rows of a query.</summary>
  public class ManagementObjectCollection : IEnumerable<ManagementObject>, IDisposable
  {
    private readonly List<ManagementObject> _items;

    internal ManagementObjectCollection(IEnumerable<ManagementObject> items) { _items = items.ToList(); }

    public IEnumerator<ManagementObject> GetEnumerator() { return _items.GetEnumerator(); }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

    public void Dispose() { }
  }

  /// <summary>One Win32_NetworkAdapterConfiguration row: MACAddress, IPAddress, IPEnabled.</summary>
  public class ManagementObject : IDisposable
  {
    private readonly Dictionary<string, object> _properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

    internal ManagementObject(NetworkInterface adapter)
    {
      // No hardware address (empty or all zero, e.g. loopback) is reported as null, as WMI does.
      var mac = adapter.GetPhysicalAddress().GetAddressBytes();
      _properties["MACAddress"] = mac.Any(b => b != 0) ? string.Join(":", mac.Select(b => b.ToString("X2"))) : null;

      // IPv6 scope ids ("%2") are not part of WMI's addresses.
      var ips = adapter.GetIPProperties().UnicastAddresses.Select(a => a.Address.ToString().Split('%')[0]).ToArray();
      _properties["IPAddress"] = ips.Length > 0 ? ips : null;
      _properties["IPEnabled"] = ips.Length > 0;
    }

    public object GetPropertyValue(string propertyName) { return _properties[propertyName]; }

    public void Dispose() { }
  }
}
